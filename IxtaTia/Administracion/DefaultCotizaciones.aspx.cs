/*
 * Serves a quotations page. On load it lists ROFEXWebService products as script links and fills
 * three drop-down lists with active banks. Its static [WebMethod] page methods answer client calls
 * with ready-made HTML: a market-data table for one product, a currency's quotes for one day, two
 * banks compared over a date range, or one bank's history. Every database read follows the same
 * order on a new ClsConeccion: Abrir, AgregarParametros, EjecutarSpDataReader, DataTable.Load,
 * then Cerrar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Generico.Coneccion;
using System.Data.SqlClient;
using IxtaTia.ar.com.rofex.ws;
using System.Web.Services;

namespace Administracion
{
    public partial class DefaultCotizaciones : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //Indice ROFEX
            ROFEXWebService miROFEX=new ROFEXWebService();
            // Only the first table of the returned DataSet is read, and each of its rows, by
            // IdProducto and Nombre, becomes one list item.
            DataSet dsROFEX=miROFEX.Productos();
            string html="";
            foreach (DataRow dr_producto in dsROFEX.Tables[0].Rows)
            {
                string prdId = dr_producto["IdProducto"].ToString();
                string prdNombre = dr_producto["Nombre"].ToString();
                // The id sits inside a JavaScript string inside an href attribute, so it is
                // JavaScript-escaped first and then attribute-encoded, while the visible name only
                // needs HTML encoding.
                html+="<li><a href=\"javascript:ROFEXPRODUCTOS('"+HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(prdId))+"');\">" + HttpUtility.HtmlEncode(prdNombre)+ " </a></li>";
            }
            ROFEX.InnerHtml = html;
            //Combo Banco Historico Cotizacion
            //DDL1
            ClsConeccion cn = new ClsConeccion();
            cn.Abrir();
            // Load reads the whole reader into dt before Cerrar runs, so nothing is read from the
            // reader afterwards.
            SqlDataReader dr = cn.EjecutarSpDataReader("spGetBancosActivas");
            DataTable dt = new DataTable();
            dt.Load(dr);
            cn.Cerrar();
            // One DataTable is bound to all three lists, each showing varBanco and posting
            // idBanco, so they offer the same banks.
            DDL1.DataSource = dt;
            DDL1.DataTextField = "varBanco";
            DDL1.DataValueField = "idBanco";
            DDL1.DataBind();
            //DDl2
            DDL2.DataSource = dt;
            DDL2.DataTextField = "varBanco";
            DDL2.DataValueField = "idBanco";
            DDL2.DataBind();
            //DDL3
            DDL3.DataSource = dt;
            DDL3.DataTextField = "varBanco";
            DDL3.DataValueField = "idBanco";
            DDL3.DataBind();

        }
        /// <summary>
        /// Merges the service's two result tables into dtroffex, filters and sorts the rows by time
        /// of day, then writes a seven-column HTML table.
        /// </summary>
        [WebMethod]
        public static string IndiceRofex(string idProducto) 
        {
            ROFEXWebService miROFEX=new ROFEXWebService();
            // idProducto is parsed with Convert.ToInt32, so non-numeric text throws
            // FormatException, and today's date is passed for both date arguments.
            DataSet ds = miROFEX.MarketData(1,DateTime.Today,DateTime.Today,"",Convert.ToInt32(idProducto));
            string html ="<table height=\"250px\" width=\"500px\"><tr><td class=\"TituloPromedio\">Posición</td><td class=\"TituloPromedio\">Precio</td><td class=\"TituloPromedio\">Ajuste Anterior</td><td class=\"TituloPromedio\">Variación</td><td class=\"TituloPromedio\">Variación %</td><td class=\"TituloPromedio\">Volumen</td><td class=\"TituloPromedio\">Fecha</td></tr>";
            DataTable dtroffex = new DataTable();
            dtroffex.Columns.Add("Vencimiento", typeof(DateTime));
            dtroffex.Columns.Add("Posicion", typeof(string));
            dtroffex.Columns.Add("Precio", typeof(decimal));
            dtroffex.Columns.Add("AjusteAnterior", typeof(decimal));
            dtroffex.Columns.Add("Variacion", typeof(decimal));
            dtroffex.Columns.Add("Volumen", typeof(decimal));
            dtroffex.Columns.Add("Fecha", typeof(DateTime));
            // Table 0 gives each position's Vencimiento and Posicion, and the remaining values
            // come from the first table 1 row whose Posicion matches.
            foreach (DataRow dr_vencimiento in ds.Tables[0].Rows)
            {
                //dt secundario 
                DataRow[] dr_Titulo = ds.Tables[1].Select("Posicion = '" + dr_vencimiento["Posicion"].ToString() + "'");
                dtroffex.Rows.Add(new object[] {dr_vencimiento ["Vencimiento"]
                                                    , dr_vencimiento ["Posicion"]
                                                    ,dr_Titulo[0] ["Precio"]
                                                    ,dr_Titulo[0] ["AjusteAnterior"]
                                                    ,dr_Titulo[0] ["Variacion"]
                                                    ,dr_Titulo[0] ["Volumen"]
                                                    ,dr_Titulo[0] ["Fecha"]
                });
            }
            
            DayOfWeek day = DateTime.Today.DayOfWeek;
            int hour = DateTime.Now.Hour;            
            IEnumerable<DataRow> list;
            // On weekdays from 10:00 to 18:59 only rows dated today or later are kept: at 18:40
            // hour is 18 and the filter applies, but at 19:05 it does not.
            if (hour >= 10 && hour <= 18&& DayOfWeek.Saturday != day && DayOfWeek.Sunday != day)
            {
                list = from c1 in dtroffex.AsEnumerable()
                       where c1.Field<DateTime>("Fecha") >= DateTime.Today
                       orderby c1.Field<DateTime>("Vencimiento") ascending
                       select c1;
            }
            else
            {
                list = from c1 in dtroffex.AsEnumerable()
                       orderby c1.Field<DateTime>("Vencimiento") ascending
                       select c1;
            }            
         
            // The rows are copied into an empty table of the same columns, so no rows (the service
            // returns nothing, or no row is dated today during trading hours) leave it empty.
            DataTable dt = dtroffex.Clone();
            list.CopyToDataTable(dt, LoadOption.OverwriteChanges);
            //Mostramos Indice
            foreach (DataRow dr_item in dt.Rows)
            {
                // Volumen is typed decimal, so a DBNull gives an empty string and fails the length
                // check; rows with missing, zero or negative volume are left out.
                if (dr_item["Volumen"].ToString().Length > 0 && Convert.ToDecimal(dr_item["Volumen"]) > 0)
                {
                    // Keeps the first ten characters of Fecha's current-culture text, which under
                    // a dd/MM/yyyy style format is the date without the time.
                    string Fecha = dr_item["Fecha"].ToString().Substring(0, 10);
                    string Posicion = dr_item["Posicion"].ToString();
                    string precio = dr_item["Precio"].ToString().Length > 0 ? Convert.ToDecimal(dr_item["Precio"].ToString()).ToString("f4") : "---";
                    string ajuste = dr_item["AjusteAnterior"].ToString().Length > 0 ? Convert.ToDecimal(dr_item["AjusteAnterior"].ToString()).ToString("f4") : "---";
                    string variacion = dr_item["Variacion"].ToString().Length > 0 ? Convert.ToDecimal(dr_item["Variacion"].ToString()).ToString("f4") : "---";
                    string variacionp = "";
                    try
                    {
                        decimal ajusteanterior = dr_item["AjusteAnterior"].ToString().Length > 0 ? Convert.ToDecimal(dr_item["AjusteAnterior"].ToString()) : 0;
                        decimal precio1 = dr_item["Precio"].ToString().Length > 0 ? Convert.ToDecimal(dr_item["Precio"].ToString()) : 0;
                        // Price 105 over adjustment 100 gives (105 / 100 - 1) × 100 = 5.00. A zero
                        // or missing adjustment makes the division throw, and the catch then
                        // prints zero.
                        variacionp = (((precio1 / ajusteanterior) - 1) * 100).ToString("f2");
                    }
                    catch
                    {
                        variacionp = (0).ToString("f2");
                    }
                    // Volume is divided by the product's unidadProducto divisor and printed as a
                    // whole number: 600 for product "1" gives 600 / 30 = 20.
                    string Volumen = dr_item["Volumen"].ToString().Length > 0 ? (Convert.ToDecimal(dr_item["Volumen"].ToString())/unidadProducto(idProducto)).ToString("N0") : "---";
                    html = html + "<tr height=\"20px\"><td class=\"Titulo\">" + HttpUtility.HtmlEncode(Posicion) + "</td><td>" + precio + "</td><td>" + ajuste + "</td><td>" + variacion + "</td><td>" + variacionp + "</td>";
                    html = html + "<td>" + Volumen + "</td><td class=\"Titulo1\">" + HttpUtility.HtmlEncode(Fecha) + " </TD></tr>";
                }
            }
            // Closes the table with an empty seven-cell row matching the header; header and
            // closing row are written even when no data row qualifies.
            html = html + "<tr><td></td><td></td><td></td><td></td><td></td><td></td><td></td></tr></table>";

        return html;
        }
        /// <summary>
        /// Returns a per-entity quote table for one currency and day, or a notice div when
        /// sp_ADM_COTIZACIONESMONEDAFecha returns no rows.
        /// </summary>
        [WebMethod]
        public static string Historico(string idMoneda, string txtFecha)
        {
            ClsConeccion cn = new ClsConeccion();
            cn.Abrir();
            cn.AgregarParametros("intMoneda", Convert.ToInt32(idMoneda));
            // Both bounds come from the same day text, parsed by Convert.ToDateTime under the
            // current culture, spanning 00:00:00 to 23:59:59.
            cn.AgregarParametros("datFechaDesde", Convert.ToDateTime(txtFecha + " 00:00:00"));
            cn.AgregarParametros("datFechaHasta", Convert.ToDateTime(txtFecha + " 23:59:59"));

            SqlDataReader dr = cn.EjecutarSpDataReader("sp_ADM_COTIZACIONESMONEDAFecha");
            DataTable dt = new DataTable();
            dt.Load(dr);
            cn.Cerrar();
            if (dt.Rows.Count > 0)
            {

                // CabeceraMoneda leaves its header row open and CuerpoCotizacion begins with
                // </tr>, so they must be joined in this order.
                string Cabecera = CabeceraMoneda(Convert.ToInt32(idMoneda));
                string Cuerpo = CuerpoCotizacion(dt);

                return Cabecera + Cuerpo;
            }
            else
            {
                string html = "";
                html += "<div><br>";
                html += "NO EXISTEN DATOS PARA ESTE PERIODO </DIV>";
                return html;
            }
            


        }
        /// <summary>
        /// Gives IndiceRofex's volume divisor per product id; matching is exact text, so any
        /// unlisted id, even "01", gets 1.
        /// </summary>
        private static decimal unidadProducto(string idProducto)
        {
            switch (idProducto)
            {
                case "1": return 30;
                case "2": return 30;
                case "3": return 30;
                case "6": return 30;
                case "18": return 1000;
                case "35": return 1;
                case "40": return 10;
                case "5": return 5;
                case "45": return 5;
                default: return 1;

            }
        }
        /// <summary>
        /// Opens the div, table and header row with ENTIDAD, the currency name and FECHA Y HORA,
        /// leaving the row unclosed for CuerpoCotizacion.
        /// </summary>
        public static string CabeceraMoneda(int _Moneda)
        {
            string html = "";
            html += "<div><br>";
            html += "<table id=\"Tabla\"><tr id=\"Header\"><td>ENTIDAD</td>";


            ClsConeccion cn = new ClsConeccion();
            cn.Abrir();
            cn.AgregarParametros("idMoneda", _Moneda);
            SqlDataReader dr = cn.EjecutarSpDataReader("sp_ADM_GetMoneda");
            DataTable dt = new DataTable();
            dt.Load(dr);
            cn.Cerrar();
            // Only the first returned row is read; an id with no rows makes Rows[0] throw
            // IndexOutOfRangeException.
            html = html + "<td>" + HttpUtility.HtmlEncode(dt.Rows[0]["varMoneda"].ToString()) + "</td>";
            html += "<td>FECHA Y HORA</td>";
            return html;

        }
        /// <summary>
        /// Writes one table row per DataRow with an entity cell, a nested COMPRA/VENTA table and a
        /// date cell, then closes the table and div CabeceraMoneda opened.
        /// </summary>
        public static string CuerpoCotizacion(DataTable dt)
        {
            string html = "";


            string varBanco = "";
            string varSucursal = "";
            string Fecha="";
            foreach (DataRow dr in dt.Rows)
            {
                // A date cell is written only when varBanco changes, and once after the loop: for
                // rows A, A, B the first A row gets no date cell.
                if (varBanco != dr["varBanco"].ToString())
                {
                    if (varBanco != "")
                    {
                        // PROMEDIO SIMPLE and PROMEDIO  RF, with two spaces, are matched exactly
                        // and case-sensitively; only they get the TituloPromedio styles and an
                        // empty tooltip.
                        if (varBanco == "PROMEDIO SIMPLE" || varBanco == "PROMEDIO  RF")
                        {
                            html = html + "<td class=\"TituloPromedio1\">" + HttpUtility.HtmlEncode(Fecha) + " </TD>";
                        }
                        else
                        {
                            html = html + "<td class=\"Titulo1\">" + HttpUtility.HtmlEncode(Fecha) + " </TD>";
                        }
                    }
                    
                }
                varBanco = dr["varBanco"].ToString();
                varSucursal = dr["varSucursal"].ToString();
                if (varBanco == "PROMEDIO SIMPLE" || varBanco == "PROMEDIO  RF")
                {
                    html = html + "</tr><tr><td class=\"TituloPromedio\">";
                    html = html + "<a href=\"\" class=\"show-tooltip\" title=\"\"> " + HttpUtility.HtmlEncode(varBanco) + "</a></td>";
                
                }
                else
                {
                    html = html + "</tr><tr><td class=\"Titulo1\">";
                    html = html + "<a href=\"\" class=\"show-tooltip\" title=\"" + HttpUtility.HtmlAttributeEncode(varSucursal) + "\"> " + HttpUtility.HtmlEncode(varBanco) + "</a></td>";
                
                }
              
                if (varBanco == "PROMEDIO SIMPLE" || varBanco == "PROMEDIO  RF")
                {
                    html = html + "<td><table width=\"100%\"><tr><td class=\"TituloPromedio1\">COMPRA</td><td class=\"TituloPromedio1\">VENTA</td></tr>";
                }
                else
                {
                    html = html + "<td><table width=\"100%\"><tr><td class=\"Titulo\">COMPRA</td><td class=\"Titulo\">VENTA</td></tr>";
                }
                string monCompra = dr["monCompra"].ToString();
                string monVenta = dr["monVenta"].ToString();
                Fecha = dr["Fecha"].ToString();

                html = html + "<tr><td> " + HttpUtility.HtmlEncode(monCompra) + "</td><td> " + HttpUtility.HtmlEncode(monVenta) + "</td></tr></table></td>";
            }
            html = html + "<td class=\"Titulo1\">" + HttpUtility.HtmlEncode(Fecha) + " </TD></tr></table></div>";
            return html;
        }
        /// <summary>
        /// Compares two banks over a date range: ids become names through varbanco,
        /// spGetComparacion takes those names, and Comparacion lays out the result.
        /// </summary>
        [WebMethod]
        public static string Comparar(string idMoneda,string txtFechaDesde, string txtFechaHasta, string Banco1, string Banco2)
        {

            ClsConeccion cn = new ClsConeccion();
            cn.Abrir();
            cn.AgregarParametros("moneda", idMoneda);
            cn.AgregarParametros("Banco1", varbanco(Convert.ToInt32(Banco1)));
            cn.AgregarParametros("Banco2", varbanco(Convert.ToInt32(Banco2)));
            // The bounds are sent as FormatoAnsiFecha text plus a time, covering whole days from
            // start to end.
            cn.AgregarParametros("Desde", FormatoAnsiFecha(txtFechaDesde) + " 00:00:00");
            cn.AgregarParametros("Hasta", FormatoAnsiFecha(txtFechaHasta) + " 23:59:59");

            SqlDataReader dr = cn.EjecutarSpDataReader("spGetComparacion");
            DataTable dt = new DataTable();
            dt.Load(dr);
            cn.Cerrar();

            string html = Comparacion(dt, varbanco(Convert.ToInt32(Banco1)), varbanco(Convert.ToInt32(Banco2)));

            return html;
        }
        /// <summary>
        /// Looks up a bank's varBanco by id through sp_ADM_GetBanco; an id with no row makes
        /// Rows[0] throw.
        /// </summary>
        public static string varbanco(int idbanco)
        {
            ClsConeccion cn = new ClsConeccion();
            cn.Abrir();
            cn.AgregarParametros("idBanco", idbanco);
            SqlDataReader dr = cn.EjecutarSpDataReader("sp_ADM_GetBanco");
            DataTable dt = new DataTable();
            dt.Load(dr);
            cn.Cerrar();
            return dt.Rows[0]["varBanco"].ToString();
        }
        /// <summary>
        /// Reorders day-first text by position: characters 0-1 are the day, 3-4 the month, 6-9 the
        /// year, so dd/MM/yyyy becomes yyyyMMdd; shorter text makes Substring throw.
        /// </summary>
        public static string FormatoAnsiFecha(string fecha)
        {
            string yyyy = fecha.Substring(6, 4);
            string MM = fecha.Substring(3, 2);
            string dd = fecha.Substring(0, 2);
            fecha = yyyy + MM + dd;
            return fecha;
        }
        /// <summary>
        /// Two header rows name the banks over paired COMPRA and VENTA columns, then each data row
        /// shows Fecha and four rates.
        /// </summary>
        public static string Comparacion(DataTable dt, string banco1, string banco2)
        {
            string html = "";
            html += "<div><br>";
            html = html + "<table id=\"Tabla\"><tr id=\"Header\"><td>Fecha</td><td colspan=\"2\">" + HttpUtility.HtmlEncode(banco1) + "</td><td colspan=\"2\">" + HttpUtility.HtmlEncode(banco2) + "</td> </tr>";
            html += "<tr id=\"Header\"><td></td><td class=\"TituloPromedio1\">COMPRA</td><td class=\"TituloPromedio1\">VENTA</td><td class=\"TituloPromedio1\">COMPRA</td><td class=\"TituloPromedio1\">VENTA</td></tr>";

            foreach (DataRow dr in dt.Rows)
            {
                html += "<tr >";
                html = html + "<td class=\"Titulo\" >" + HttpUtility.HtmlEncode(dr["Fecha"].ToString()) + "</td>";
                html = html + "<td class=\"Titulo\">" + Convert.ToDouble(dr["Banco1Compra"]).ToString("f4") + "</td>";
                html = html + "<td class=\"Titulo\">" + Convert.ToDouble(dr["Banco1Venta"]).ToString("f4") + "</td>";
                html = html + "<td class=\"Titulo\">" + Convert.ToDouble(dr["Banco2Compra"]).ToString("f4") + "</td>";
                html = html + "<td class=\"Titulo\">" + Convert.ToDouble(dr["Banco2Venta"]).ToString("f4") + "</td>";
                html += "</tr>";
            }
            html += "</table></div>";
            return html;
        }
        /// <summary>
        /// Same flow as Comparar for a single bank, using spGetHistorico and htmlHistoricoBanco.
        /// </summary>
        [WebMethod]
        public static string HistoricoBanco(string idMoneda, string txtFechaDesde, string txtFechaHasta, string Banco1)
        {

            ClsConeccion cn = new ClsConeccion();
            cn.Abrir();
            cn.AgregarParametros("moneda", idMoneda);
            cn.AgregarParametros("Banco1", varbanco(Convert.ToInt32(Banco1)));
            cn.AgregarParametros("Desde", FormatoAnsiFecha(txtFechaDesde) + " 00:00:00");
            cn.AgregarParametros("Hasta", FormatoAnsiFecha(txtFechaHasta) + " 23:59:59");

            SqlDataReader dr = cn.EjecutarSpDataReader("spGetHistorico");
            DataTable dt = new DataTable();
            dt.Load(dr);
            cn.Cerrar();

            string html = htmlHistoricoBanco(dt, varbanco(Convert.ToInt32(Banco1)));

            return html;
        }
        /// <summary>
        /// Reads only the Banco1Compra and Banco1Venta columns, so the procedure's result must use
        /// those names.
        /// </summary>
        public static string htmlHistoricoBanco(DataTable dt, string banco1)
        {
            string html = "";
            html += "<div><br>";
            html = html + "<table id=\"Tabla\"><tr id=\"Header\"><td>Fecha</td><td colspan=\"2\">" + HttpUtility.HtmlEncode(banco1) + "</td> </tr>";
            html += "<tr id=\"Header\"><td></td><td class=\"TituloPromedio1\">COMPRA</td><td class=\"TituloPromedio1\">VENTA</td></tr>";

            foreach (DataRow dr in dt.Rows)
            {
                html += "<tr >";
                html = html + "<td class=\"Titulo\" >" + HttpUtility.HtmlEncode(dr["Fecha"].ToString()) + "</td>";
                html = html + "<td class=\"Titulo\">" + Convert.ToDouble(dr["Banco1Compra"]).ToString("f4") + "</td>";
                html = html + "<td class=\"Titulo\">" + Convert.ToDouble(dr["Banco1Venta"]).ToString("f4") + "</td>";
                html += "</tr>";
            }
            html += "</table></div>";
            return html;
        }
        protected void txtDesde_TextChanged(object sender, EventArgs e)
        {
            
        }
    }
}
