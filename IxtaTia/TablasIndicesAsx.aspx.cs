/*
 * Page method that returns an HTML table of market indices for client script. It runs the query
 * for the latest average of each currency, then writes a heading row and five index rows. The
 * name, value and percentage of each index row are literal text in the code.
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
    public partial class TablasIndices : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        [System.Web.Services.WebMethod]
        public static string IniciarPanel(string str)
        {
            ClsConeccion oConeccion = new ClsConeccion();
            oConeccion.Abrir();
            // For each currency, the subquery finds its latest Fecha, and the join keeps only the
            // rows on that date. The buy and sell averages are cast to Numeric(9,3), the dot is
            // replaced by a comma and "$" is prefixed, so 12.5 shows as "$12,500".
            string varsql = "Select varMoneda, '$' + Replace (Cast(Cast(PromedioRFCompra as Numeric(9,3)) as varchar),'.',',')  Compra, '$' + Replace (Cast(Cast(PromedioRFVenta as Numeric(9,3)) as varchar),'.',',')  Venta From Promedios P ";
            varsql += "inner Join  (Select Moneda, Max(Fecha) fec From Promedios ";
            varsql += "group by Moneda) P1 on P1.Moneda = P.Moneda and P1.Fec = P.Fecha ";
            varsql += "Inner Join Monedas M on P.Moneda = M.idMoneda order by P.Moneda ";

            SqlDataReader tabla = oConeccion.EjecutarSqlDataReader(varsql);
            DataTable dt = new DataTable();
            dt.Load(tabla);
            // The connection is closed before the HTML is assembled; the DataTable already holds
            // the rows.
            oConeccion.Cerrar();


            string Retorno = "";
            Retorno += "<table class=\"Tabla\">";
            Retorno += "<tr class=\"Titulo\">";
            // The table has four columns: the name cell spans two, followed by the value and the
            // change.
            Retorno += "<td width=\"100%\" colspan=\"4\">INDICES</td>";
            Retorno += "</tr>";

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">MERVAL</td>";            
            // Numbers are written with dot thousands separators and comma decimals, and every
            // index row carries the same value and percentage text.
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">Bovespa (Brasil)</td>";
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";
           

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">Dow Jones (USA)</td>";            
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">IBEX (España)</td>";            
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";

            Retorno += "<tr>";
            Retorno += "<td class=\"Moneda\" colspan=\"2\">FTSE (Londres)</td>";   
            Retorno += "<td class=\"Valores\">3.380,76</td>";
            Retorno += "<td class=\"Valores\"> -1,06%</td>";
            Retorno += "</tr>";

           
            
            Retorno += "</table>";
            return Retorno;
        }
    }
}
