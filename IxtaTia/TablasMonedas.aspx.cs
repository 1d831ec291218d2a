/*
 * Page method that returns an HTML table of currency buy and sell averages for client script to
 * insert, with one row per currency at that currency's latest date.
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
    public partial class TablasMonedas : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        [System.Web.Services.WebMethod]
        public static string IniciarPanel(string str)
        {
            ClsConeccion oConeccion = new ClsConeccion();
            oConeccion.Abrir();
            // The subquery picks each currency's latest Fecha. Values are rounded to three
            // decimals, use a comma separator and get a "$" prefix, so 1.23456 becomes "$1,235".
            string varsql = "Select varMoneda, '$' + Replace (Cast(Cast(PromedioRFCompra as Numeric(9,3)) as varchar),'.',',')  Compra, '$' + Replace (Cast(Cast(PromedioRFVenta as Numeric(9,3)) as varchar),'.',',')  Venta From Promedios P ";
            varsql += "inner Join  (Select Moneda, Max(Fecha) fec From Promedios ";
            varsql += "group by Moneda) P1 on P1.Moneda = P.Moneda and P1.Fec = P.Fecha ";
            varsql += "Inner Join Monedas M on P.Moneda = M.idMoneda order by P.Moneda ";

            SqlDataReader tabla = oConeccion.EjecutarSqlDataReader(varsql);
            DataTable dt = new DataTable();
            dt.Load(tabla);
            oConeccion.Cerrar();


            string Retorno = "";
            Retorno += "<table class=\"Tabla\">";
            Retorno += "<tr class=\"Titulo\">";
            Retorno += "<td width=\"100%\" colspan=\"4\">Moneda</td>";            
            Retorno += "</tr>";
            
            
            // An empty result leaves only the heading row. If a currency has two rows on its
            // latest date, both appear.
            foreach(DataRow dr in dt.Rows)
            {                
                Retorno += "<tr>";
                // Cells take the query text as it is, in currency id order.
                Retorno += "<td class=\"Moneda\" colspan=\"2\">" + dr["varMoneda"].ToString()+ "</td>";
                Retorno += "<td class=\"Valores\">" + dr["Compra"].ToString() + "</td>";
                Retorno += "<td class=\"Valores\">" + dr["Venta"].ToString() + "</td>";
                Retorno += "</tr>";            
            }
            Retorno += "</table>";
            return Retorno;
        }
    }
}
