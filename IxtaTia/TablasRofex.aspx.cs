/*
 * Page method that returns an HTML table of futures quotes in two sections, ROFEX DDF and ROFEX
 * DDA, each made of a heading row followed by contract rows. It runs the same
 * latest-average-per-currency query as the currency table. It then writes rows whose labels,
 * values and percentages are literal text in the code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Generico.Coneccion;
using System.Data;
using System.Data.SqlClient;

namespace IxtaTia
{
    public partial class TablasRofex : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        [System.Web.Services.WebMethod]
        public static string IniciarPanel(string str)
        {
            ClsConeccion oConeccion = new ClsConeccion();
            oConeccion.Abrir();
            // The subquery finds each currency's latest date, and the join keeps the rows on that
            // date. The averages are formatted as "$" followed by a three-decimal value with a
            // comma separator.
            string varsql = "Select varMoneda, '$' + Replace (Cast(Cast(PromedioRFCompra as Numeric(9,3)) as varchar),'.',',')  Compra, '$' + Replace (Cast(Cast(PromedioRFVenta as Numeric(9,3)) as varchar),'.',',')  Venta From Promedios P ";
            varsql += "inner Join  (Select Moneda, Max(Fecha) fec From Promedios ";
            varsql += "group by Moneda) P1 on P1.Moneda = P.Moneda and P1.Fec = P.Fecha ";
            varsql += "Inner Join Monedas M on P.Moneda = M.idMoneda order by P.Moneda ";

            SqlDataReader tabla = oConeccion.EjecutarSqlDataReader(varsql);
            DataTable dt = new DataTable();
            dt.Load(tabla);
            // The connection closes once the rows are in the DataTable, before any HTML is built.
            oConeccion.Cerrar();


            string Retorno = "";
            Retorno += "<table class=\"Tabla\">";
          
            // Heading rows span all four columns. Contract rows use two columns for the label,
            // then one each for the value and the change.
            Retorno += "<tr class=\"Titulo\">";
            Retorno += "<td width=\"100%\" colspan=\"4\">ROFEX DDF</td>";
            Retorno += "</tr>";

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">DLR 05-2013</td>";            
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">DLR 12-2013</td>";
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";
           

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">ORO 06-2013</td>";            
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">ORO 12-2013</td>";            
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";
            
            Retorno += "<tr>";
            // The tab inside this label counts as whitespace in HTML and collapses when rendered.
            Retorno += "<td class=\"Moneda\" colspan=\"2\">WTI 11-2013\t</td>";            
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">TVPP 12-2013</td>";   
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";

            // A second heading row inside the same table starts the DDA section, so both sections
            // share one table element.
            Retorno += "<tr class=\"Titulo\">";
            Retorno += "<td width=\"100%\" colspan=\"4\">ROFEX DDA</td>";
            Retorno += "</tr>";

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">ISR 05-2013</td>";               
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";
        
            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">ISR 11-2013</td>";               
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">Soja Chicago 10-2013</td>";            
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";

            // The caller receives one table string, closed here.
            Retorno += "</table>";
            return Retorno;
        }
    }
}
