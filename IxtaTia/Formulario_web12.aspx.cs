/*
 * Backs an article page whose client script fetches data through three static page methods:
 * today's date in Spanish, a marker that is set only for a signed-in user, and an article's
 * comments as ready-made HTML. Only the comment call reaches the database, through ClsConeccion.
 * It closes the connection before any markup is built. The page is marked as expired on every
 * load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Data.SqlClient;
using Generico.Coneccion;


namespace IxtaTia
{
    public class Formulario_web12 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Zero minutes until expiry, so a browser returning to the page is told not to reuse a
            // cached copy.
            Response.Expires = 0;
        }

        [WebMethod]
        public static string strFecha(string str)
        {
            string[] dias = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
            string[] meses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            string sDia = DateTime.Today.Day.ToString();
            string sAño = DateTime.Today.Year.ToString();
            int dia = Convert.ToInt32(DateTime.Today.DayOfWeek);
            int mes = DateTime.Today.Month - 1;
            string strFecha;
            strFecha = dias[dia] + ", " + sDia + " de " + meses[mes] + " del " + sAño + " ";
            return strFecha;
        }
        /// <summary>
        /// EnableSession is what lets this static method read Session; the result is "Comentar"
        /// when IdUsuario is stored and an empty string otherwise.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static string strComentar()
        {
            string str = string.Empty;
            if (HttpContext.Current.Session["IdUsuario"] != null)
            {
                str = "Comentar";
            }
            return str;
        }

       

        [WebMethod(EnableSession = true)]
        public static string Comentario(string id)
        {
            ClsConeccion Conexion = new ClsConeccion();
            Conexion.Abrir();
            DataTable dtb = new DataTable();
            try
            {
                // Convert.ToInt32 throws on a non-numeric id; the connection is closed all the same.
                Conexion.AgregarParametros("idArticulo", Convert.ToInt32(id));
                SqlDataReader dre = Conexion.EjecutarSpDataReader("sp_GetComentarioArticulo");
                // The rows are copied into a DataTable while the reader's connection is still
                // open, because the finally block closes it before the loop runs.
                dtb.Load(dre);
            }
            finally
            {
                Conexion.Cerrar();
            }

            string strComen = string.Empty;

            foreach (DataRow dr in dtb.Rows)
            {
                // Each row becomes one Comentario block; user name and text are HTML-encoded so
                // stored markup shows as text, and an article with no rows gives an empty string.
                strComen += "<div class=\"Comentario\"><div class=\"Usuario\">Usuario:" + HttpUtility.HtmlEncode(dr["Usuario"].ToString()) + "</div>";
                strComen += "<div class=\"Comenta\">Comentario:" + HttpUtility.HtmlEncode(dr["Comentario"].ToString()) + "</div></div>";
            }
            return strComen;
        }
    }
}
