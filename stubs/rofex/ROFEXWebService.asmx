<%@ WebService Language="C#" Class="ROFEXWebService" %>
// STAND-IN FOR THE ROFEX MARKET WEB SERVICE, not ROFEX. The real service cannot be reached from these machines;
// this one serves the two methods that the site's proxy calls, computed on each call from the data files of the
// folder named by the setting "Datos" in Web.config: productos.csv (IdProducto;Nombre) and posiciones.csv
// (IdProducto;Posicion;Vencimiento;Fecha;Precio;AjusteAnterior;Volumen, dates yyyy-MM-dd, numbers with a dot).
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class ROFEXWebService : WebService
{
    static string[][] Leer(string archivo)
    {
        string carpeta = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, ConfigurationManager.AppSettings["Datos"]);
        return File.ReadAllLines(Path.Combine(carpeta, archivo)).Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split(';')).ToArray();
    }

    static DateTime Fecha(string texto) { return DateTime.ParseExact(texto, "yyyy-MM-dd", CultureInfo.InvariantCulture); }
    static decimal Numero(string texto) { return decimal.Parse(texto, CultureInfo.InvariantCulture); }

    [WebMethod]
    public DataSet Productos()
    {
        var tabla = new DataTable("Productos");
        tabla.Columns.Add("IdProducto", typeof(int));
        tabla.Columns.Add("Nombre", typeof(string));
        foreach (var c in Leer("productos.csv")) tabla.Rows.Add(int.Parse(c[0]), c[1]);
        var ds = new DataSet("Productos");
        ds.Tables.Add(tabla);
        return ds;
    }

    [WebMethod]
    public DataSet MarketData(int mercado, DateTime desde, DateTime hasta, string posicion, int producto)
    {
        var vencimientos = new DataTable("Vencimientos");
        vencimientos.Columns.Add("Vencimiento", typeof(DateTime));
        vencimientos.Columns.Add("Posicion", typeof(string));
        var precios = new DataTable("Precios");
        precios.Columns.Add("Posicion", typeof(string));
        precios.Columns.Add("Precio", typeof(decimal));
        precios.Columns.Add("AjusteAnterior", typeof(decimal));
        precios.Columns.Add("Variacion", typeof(decimal));
        precios.Columns.Add("Volumen", typeof(decimal));
        precios.Columns.Add("Fecha", typeof(DateTime));
        var filas = Leer("posiciones.csv").Where(c => int.Parse(c[0]) == producto && (posicion == "" || c[1] == posicion)
            && Fecha(c[3]) >= desde.Date && Fecha(c[3]) <= hasta.Date);
        foreach (var c in filas)
        {
            if (vencimientos.Select("Posicion = '" + c[1].Replace("'", "''") + "'").Length == 0) vencimientos.Rows.Add(Fecha(c[2]), c[1]);
            precios.Rows.Add(c[1], Numero(c[4]), Numero(c[5]), Numero(c[4]) - Numero(c[5]), Numero(c[6]), Fecha(c[3]));
        }
        var ds = new DataSet("MarketData");
        ds.Tables.Add(vencimientos);
        ds.Tables.Add(precios);
        return ds;
    }
}
