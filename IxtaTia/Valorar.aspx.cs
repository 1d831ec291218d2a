/*
 * Lets a signed-in visitor comment on the article whose id arrives in the query string. Page_Load
 * keeps that id in session. strComentar returns "Comentar" only when IdUsuario is in session.
 * NewComentar then stores the comment through sp_NewComentario under the Usuario name that the
 * login page methods set.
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
    public partial class Valorar : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, so reloading the page restores the id; a request without an
            // id parameter stores null, which makes NewComentar return early.
            System.Web.HttpContext.Current.Session.Add("IdArticuloComentario", Request.QueryString["id"]);
        }
        [WebMethod(EnableSession = true)]
        public static string strComentar()
        {
            string strScript = string.Empty;
         
            if (System.Web.HttpContext.Current.Session["IdUsuario"] != null)
            {

                    strScript = "Comentar";

            }

            return strScript;
        }
        [WebMethod(EnableSession = true)]
        public static string NewComentar(string Comentario)
        {
            // Only a signed-in site user comments, once for each article page opened.
            if (HttpContext.Current.Session["IdUsuario"] == null || HttpContext.Current.Session["IdArticuloComentario"] == null)
                return string.Empty;
            ClsConeccion cn = new ClsConeccion();
            cn.Abrir();
            try
            {
                // Convert.ToInt32 throws on a non-numeric id; the finally still closes the
                // connection, and the id stays in session because the Remove below is skipped.
                cn.AgregarParametros("idArticulo",Convert.ToInt32(HttpContext.Current.Session["IdArticuloComentario"]));
                cn.AgregarParametros("Comentario",Comentario);
                cn.AgregarParametros("Usuario", HttpContext.Current.Session["Usuario"].ToString());
                cn.EjecutarSp("sp_NewComentario");
            }
            finally
            {
                cn.Cerrar();
            }
            System.Web.HttpContext.Current.Session.Remove("IdArticuloComentario");
            return string.Empty;
        
        }
    }
}
