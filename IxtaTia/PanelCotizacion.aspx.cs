/*
 * Returns the latest average buy and sell rate of each currency as an HTML table, for a client
 * script that calls IniciarPanel as a page method. The query runs through ClsConeccion as a plain
 * SQL string. The page itself does nothing on load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using System.Xml.Xsl;
using System.Web.Services;
using System.Net.Mail;
using Generico.Coneccion;

namespace IxtaTia
{
    public partial class PanelCotizacion : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        #region V/M
        
        [WebMethod]
        public static string IniciarPanel(string str)
        {
            ClsConeccion Conexion = new ClsConeccion();
            Conexion.Abrir();
            // The inner query finds each currency's most recent Fecha in Promedios, and joining on
            // both Moneda and Fecha keeps only that row. Monedas supplies the display name. Both
            // rates are rounded to three decimals, the point is swapped for a comma and a "$" is
            // prefixed, so 1234.5 shows as "$1234,500".
            string strSQL = "Select varMoneda, '$' + Replace (Cast(Cast(PromedioRFCompra as Numeric(9,3)) as varchar),'.',',')  Compra, '$' + Replace (Cast(Cast(PromedioRFVenta as Numeric(9,3)) as varchar),'.',',')  Venta From Promedios P ";
            strSQL += "inner Join  (Select Moneda, Max(Fecha) fec From Promedios ";
            strSQL += "group by Moneda) P1 on P1.Moneda = P.Moneda and P1.Fec = P.Fecha ";
            strSQL += "Inner Join Monedas M on P.Moneda = M.idMoneda order by P.Moneda ";
            SqlDataReader dre = Conexion.EjecutarSqlDataReader(strSQL);
            DataTable dtb = new DataTable();
            dtb.Load(dre);
            // The rows are already copied into dtb, so closing here does not affect the table
            // built below.
            Conexion.Cerrar();
            string strTabla = "";
            strTabla += "<table class=\"Tabla\">";
            strTabla += "<tr class=\"Titulo\">";
            strTabla += "<td width=\"34%\" colspan=\"2\">Moneda</td>";
            strTabla += "<td width=\"33%\">Compra </td>";
            strTabla += "<td width=\"33%\">Venta</td>";
            strTabla += "</tr>";
            // One row per currency, ordered by currency id; with no data only the header row is
            // returned.
            foreach (DataRow dr in dtb.Rows)
            {
                strTabla += "<tr>";
                strTabla += "<td class=\"Moneda\" colspan=\"2\">" + dr["varMoneda"].ToString() + "</td>";
                strTabla += "<td class=\"Valores\">" + dr["Compra"].ToString() + "</td>";
                strTabla += "<td class=\"Valores\">" + dr["Venta"].ToString() + "</td>";
                strTabla += "</tr>";
            }
            strTabla += "</table>";
            return strTabla;
        }

        #endregion
    }
}
