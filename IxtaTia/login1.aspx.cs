/*
 * Page methods keep the visitor's sign-in state in session and return an HTML span naming the
 * user. strLogin runs sp_Login with the credentials, stores Id as IdUsuario and "Nombre Apellido"
 * as Usuario, and returns the span. An empty string means no row matched. strEstadoLog rebuilds
 * the span from session. Page_Load injects it into the element with id Datosloginaspx when a user
 * is already signed in.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Services;
using Generico.Coneccion;

namespace IxtaTia
{
    public partial class Login1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (System.Web.HttpContext.Current.Session["IdUsuario"] != null)
            {
                string strScript = "<span id=\"usuario\" class=\"usuario\">Usuario:" + HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Session["Usuario"].ToString()) + "</span>";
                // The call replaces the contents of the element with id Datosloginaspx; the true
                // flag makes ASP.NET wrap the code in script tags.
                ClientScript.RegisterStartupScript(this.GetType(), "key", "$(\"#Datosloginaspx\").html('" + strScript + "');", true);
            }
        }
       
        [WebMethod(EnableSession = true)]
        public static string strLogin(string usr, string pwd)
        {
            ClsConeccion cn = new ClsConeccion();
            cn.Abrir();
            cn.AgregarParametros("user", usr);
            cn.AgregarParametros("pwd", pwd);
            SqlDataReader dr;
            string strScript = string.Empty;
            dr = cn.EjecutarSpDataReader("sp_Login");
            // Session.Add replaces an existing key, so if sp_Login returns several rows the last
            // one wins; with no rows the session is untouched and the empty string is returned.
            while (dr.Read())
            {
                HttpContext.Current.Session.Add("IdUsuario", dr["Id"].ToString());
                HttpContext.Current.Session.Add("Usuario", dr["Nombre"].ToString() + " " + dr["Apellido"].ToString());
                strScript = "<span id=\"usuario\" class=\"usuario\">Usuario:" + HttpUtility.HtmlEncode(dr["Nombre"].ToString() + " " + dr["Apellido"].ToString()) + "</span>";
            }
            cn.Cerrar();
            return strScript;
        }
        [WebMethod(EnableSession = true)]
        public static string strEstadoLog()
        {
            string strScript = string.Empty;

            if (System.Web.HttpContext.Current.Session["IdUsuario"] != null)
            {

                strScript = "<span id=\"usuario\" class=\"usuario\">Usuario:" + HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Session["Usuario"].ToString()) + "</span>";

            }

            return strScript;
        }
    }
}
