/*
 * Page methods for an interest-rate section: a Spanish long-date string, a menu of the Indice rows
 * with intRubro 0, and an HTML table of rates. IndiceTasas lists, for every index in Tasas, its
 * row at the latest date on or before an optional cutoff. The query does not filter by idProducto,
 * which only feeds the print link. Decimal cells are formatted by column position, and the
 * date-history box is put in front of the table.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using Generico.Coneccion;
using System.Web.Services;

namespace IxtaTia.Mercados
{
    public partial class Tasas : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [WebMethod]
        public static string strFecha(string str)
        {

            string[] strTablaDias = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
            string[] strTablaMeses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            string str_dia = DateTime.Today.Day.ToString();
            string str_año = DateTime.Today.Year.ToString();
            // DayOfWeek converts to 0 for Sunday through 6 for Saturday, and Month minus 1 indexes
            // strTablaMeses, so month 12 gives "Diciembre".
            int int_diasemana = Convert.ToInt32(DateTime.Today.DayOfWeek);
            int int_mes = DateTime.Today.Month - 1;
            return strTablaDias[int_diasemana] + ", " + str_dia + " de " + strTablaMeses[int_mes] + " del " + str_año + " ";
        }
        [WebMethod]
        public static string Menu(string str)
        {
            ClsConeccion conexion = new ClsConeccion();
            conexion.Abrir();
            string strRubro = "0";
            SqlDataReader resultado = conexion.EjecutarSqlDataReader("Select intIndice, varDescripcion from Indice where intRubro = " + strRubro);
            DataTable tbl = new DataTable();
            // Loading the reader into a DataTable lets the connection close before the menu items
            // are built.
            tbl.Load(resultado);
            conexion.Cerrar();
            str = "";
            foreach (DataRow rw in tbl.Rows)
            {
                // Each item calls the client function Tasas with the index id and description as
                // single-quoted JavaScript strings.
                str = str + "<li><a href=\"javascript:Tasas('" + rw[0].ToString() + "','" + rw[1].ToString() + "');\">" + rw[1].ToString() + " </a></li>";
            }
            return str;
        }
        [WebMethod]
        public static string IndiceTasas(string idProducto, string strProducto, string fecha)
        {

            try
            {
                string strSql = "";
                string where = "";

                // The date is parsed by Convert.ToDateTime under the server culture and rewritten
                // as yyyyMMdd. Fecha is formatted in style 112, the same yyyymmdd shape, so the
                // text comparison <= orders like the dates themselves. An unparseable fecha throws
                // and ends in the catch.
                if (fecha.Length > 0)
                {
                    where = " where convert(varchar(8), Fecha  , 112) <= '" + Convert.ToDateTime(fecha).ToString("yyyyMMdd") + "' ";
                }
                // Without a date, the subquery has no filter, so the latest row of each index is
                // shown.
                if (fecha.Length == 0)
                {
                    where = "";
                }

                strSql = " SELECT I.varDescripcion TASA, ";
                strSql += " CONVERT(varchar(10),T.Fecha,103) AS FECHA, ";
                strSql += " T.UltimoCierre as [ULTIMO CIERRE], ";
                strSql += " T.AnteriorCierre [ANTERIOR],  ";
                strSql += " T.Variacion VARIACIÓN ";
                strSql += " FROM Tasas T ";
                SqlDataReader resultado;
                strSql += " INNER JOIN Indice I on T.Indice = I.intIndice ";
                // The derived table takes, for each Indice, the greatest Fecha that passes the
                // filter. Joining back on both Indice and Fecha keeps just those rows, one per
                // index unless that date appears twice for it.
                strSql += " INNER JOIN ( SELECT T.Indice, ";
                strSql += " \t\t\tMAX(Fecha) Fecha ";
                strSql += " FROM Tasas T ";
                strSql += where; //Condición para Fecha
                strSql += " GROUP BY T.Indice ";
                strSql += " ) TMax ON T.Indice = TMax.Indice ";
                strSql += " \t\t\tAND T.Fecha = TMax.Fecha ";

                ClsConeccion conexion = new ClsConeccion();
                conexion.Abrir();

                resultado = conexion.EjecutarSqlDataReader(strSql);
                DataTable tbl = new DataTable();
                tbl.Load(resultado);
                conexion.Cerrar();

                string tipoTable = "";

                tipoTable += "<div id=\"datos\" >";
                tipoTable += "<div class=\"TituloDar\"> ";
                tipoTable += "<div  class=\"Descripcion\">";
                tipoTable += " / TASAS DE INTERES</div> ";
                // Only idProducto reaches the print link, encoded by TextoScript; the product name
                // is the fixed text Tasas.
                tipoTable = tipoTable + "<div class=\"LinkDerecho\"><a  href=\"javascript:popPDF('M','" + TextoScript(idProducto) + "','Tasas','','','');\"><img  src=\"http://www.portal.example/Imagenes/impresora.png\" ></a> </div> </div>";
                tipoTable += "<div  class=\"MargenInferior\"></div>";

                tipoTable += "<div class=\"Contenedor\">";

                tipoTable += "<table class= \"Grilla\" cellpadding=\"0\" cellspacing=\"0\" ><tr class= \"GrillaFilaTitulo\">";



                // Headers come from the aliases TASA, FECHA, ULTIMO CIERRE, ANTERIOR and
                // VARIACIÓN, which are positions 0 to 4.
                foreach (DataColumn col in tbl.Columns)
                {
                    tipoTable = tipoTable + "<td class= \"GrillaTitulo\" >" + col.ColumnName + "</TD>";
                }


                tipoTable += "</tr>";

                int intCol = tbl.Columns.Count;
                int i;


                foreach (DataRow row in tbl.Rows)
                {

                    tipoTable += "<tr>";
                    for (i = 0; i < intCol; i++)
                    {

                        tipoTable += "<td class= \"GrillaDatosCD\"> ";
                        // Cells are formatted by runtime type name. A DBNull value goes to the
                        // default branch and appends as empty text.
                        switch (row[i].GetType().Name)
                        {
                            case "Decimal":
                                switch (i)
                                {
                                    // Position 4 is VARIACIÓN, shown as a percentage with two
                                    // decimals, so 0.015 becomes 1.50 with a percent sign.
                                    case 4:
                                        tipoTable += Convert.ToDecimal(row[i]).ToString("P2");
                                        break;
                                    // ULTIMO CIERRE and ANTERIOR, when decimal, get grouping and
                                    // three decimals; 1234.5 becomes 1,234.500 under a culture
                                    // that uses commas for grouping.
                                    default:
                                        tipoTable += Convert.ToDecimal(row[i]).ToString("#,##0.000");
                                        break;
                                }
                                break;
                            default:
                                tipoTable += row[i];
                                break;
                        }

                        tipoTable += "</td>";
                    }
                    tipoTable += "</tr>";
                }
                tipoTable += "</table>";

                tipoTable += "</div>";//Div Contenedor


                tipoTable += "</div>";

                // The history date box is prepended, so the returned fragment starts with it.
                tipoTable = HistoricoMervaros() + tipoTable;

                return tipoTable;

            }
            catch (Exception ex)
            {
                // Any failure, from date parsing to the query, returns the exception message text
                // in place of the HTML.
                return ex.Message;
            }
        }

        private static string TextoScript(string valor)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(valor).Replace("%", "\\u0025"));
        }

        public static string HistoricoMervaros()
        {
            // Same markup as the RosFid copy, apart from a top margin of 0.
            string Tasas = "<div id=\"HistoricoCotizaciones\" style=\"margin-top: 0px;margin-bottom: 12px;\">";
            Tasas += "<div class=\"TITULOSECCIONPARAMETRO\">";
            Tasas += "<div style=\"float: left; text-align: center; width: 100%;\">";
            Tasas += "<span>HISTORICO DE COTIZACIONES</span>";
            Tasas += "</div></div>";
            Tasas += "<div style=\"background-color: #ededed; padding: 6px; text-align: center;\">";
            Tasas += "<span Class=\"lbl\">Fecha:</span>";
            Tasas += "<input id=\"txtFechaMervaros\" class=\"txt\" />";
            Tasas += "<input id=\"Button1\" type=\"button\" value=\"ok\" onclick=\"javascript:HistoricoMervaRos();\" style=\"font-size: x-small;";
            Tasas += "width: 26px; height: 20px;\" /></div></div>";

            return Tasas;
        }
    }
}
