/*
 * Returns one news item for client script through a JSON page method: an HTML fragment together
 * with the item's title and summary. It also offers the Spanish date page method. strNoticia reads
 * the row by numeric id, builds the fragment and wraps the result in a ViewNoticia inside a
 * one-element list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using Generico.Coneccion;

namespace IxtaTia
{
    /// <summary>
    /// A carrier serialized to JSON: resultado holds the rendered fragment, while Titulo and Copete
    /// hold the raw title and summary.
    /// </summary>
    public class ViewNoticia
    {
        private string _resultado;
        private string _url;
        private string _Titulo;
        private string _Copete;

        public string resultado
        {
            get { return _resultado; }
            set { _resultado = value; }
        }
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string Titulo
        {
            get { return _Titulo; }
            set { _Titulo = value; }
        }

        public string Copete
        {
            get { return _Copete; }
            set { _Copete = value; }
        }


    }
    public partial class Noticia : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The response expires immediately, so the page is fetched again rather than served
            // from cache.
            Response.Expires = 0;
        }

        [System.Web.Services.WebMethod]
        public static string strFecha(String str)
        {
            String[] semana = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
            String[] mes = { "Enero", "Febrero", "Marzo", "Abril",
                "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            String dia = DateTime.Today.Day.ToString();
            String anio = DateTime.Today.Year.ToString();
            // Sunday maps to 0 in DayOfWeek, matching the first entry of the weekday array; the
            // month index is shifted to start at 0.
            int numSemana = Convert.ToInt32(DateTime.Today.DayOfWeek);
            int Numero_mes = DateTime.Today.Month - 1;

            return (semana[numSemana] + ", " + dia + " de " + mes[Numero_mes] + " del " + anio + " ");
        }


        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [System.Web.Services.WebMethod]
        public static List<ViewNoticia> strNoticia(String str)
        {
            ClsConeccion oConeccion = new ClsConeccion();
            oConeccion.Abrir();
            long id;
            // An id that does not parse becomes 0, and only the formatted number goes into the
            // query.
            long.TryParse(str, out id);
            string varsql = "Select Titulo,Resumen, Fecha, HTML, face, twitter From Noticias where Id = " + id.ToString();

            DataTable dt = new DataTable();
            try
            {
                SqlDataReader tabla = oConeccion.EjecutarSqlDataReader(varsql);
                dt.Load(tabla);
            }
            finally
            {
                // The finally block closes the connection even when the query or Load throws.
                oConeccion.Cerrar();
            }

            String Retorno="";
            ViewNoticia vn = new ViewNoticia();
            // With no matching row, the list still holds one item, with an empty resultado and
            // null Titulo and Copete.
            if (dt.Rows.Count > 0)
            {
                vn.Titulo = dt.Rows[0]["Titulo"].ToString();
                vn.Copete = dt.Rows[0]["Resumen"].ToString();

                Retorno = Retorno + "<div class='Titulo'>" + dt.Rows[0]["Titulo"].ToString() +"</div>";
                // The stored HTML column is inserted as it is, so it renders as markup inside the
                // body div.
                Retorno = Retorno + "<div class='Cuerpo'>" + dt.Rows[0]["HTML"].ToString() + "</div>";
                String style = "onclick=\"window.open(this.href, 'mywin','left=20,top=20,width=500,height=500,toolbar=1,resizable=0'); return false;\"";
                Retorno += "<div class='BarraInferior'>";
                // Title and summary are escaped for the single-quoted javascript arguments and then
                // for the href attribute that holds them.
                Retorno += "<span class='BISpan'><a id=\"face\" href=\"javascript:fb('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dt.Rows[0]["Titulo"].ToString())) + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dt.Rows[0]["Resumen"].ToString())) + "')\" ><img src='Imagenes/fgris.png' /></a></span>";
                // The twitter column is used directly as the link. The onclick opens it in a 500
                // by 500 popup and returns false, so the main page does not navigate.
                Retorno += "<span class='BISpan'><a href=\"" + dt.Rows[0]["twitter"].ToString() + "\" " + style + "><img src='Imagenes/tgris.png' /></a></span></div>";                
            }
            vn.resultado = Retorno;
            List<ViewNoticia> lstVn = new List<ViewNoticia>();
            lstVn.Add(vn);
            // Only the first row is read, and the returned list always has exactly one element.
            return lstVn;
        }


    }
}
