/*
 * Lets a signed-in user post a comment on an article. Page_Load keeps the article id from the
 * query string in session. Two static page methods are called from script: strComentar reports
 * whether the user is signed in, and NewComentar saves the comment under that id and then clears
 * it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Generico.Coneccion;
using System.Web.Services;

namespace IxtaTia
{
    public partial class Comenta : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every load, so opening another article replaces the stored id. With no
            // "id" in the query string the stored value is null, and NewComentar then returns
            // without saving.
            System.Web.HttpContext.Current.Session.Add("IdArticuloComentario", Request.QueryString["id"]);            
        }
        [WebMethod(EnableSession = true)]
        public static string strComentar()
        {
            string Obj = string.Empty;
            // The result is only a flag string: "Comentar" when authenticated, empty otherwise.
            // Nothing is written.
            if (System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
            {
                Obj = "Comentar";
            }
            return Obj;
        }

        [WebMethod(EnableSession = true)]
        public static string NewComentar(string Comentario)
        {
                // Only a signed-in member comments, once for each article page opened.
                if (!System.Web.HttpContext.Current.User.Identity.IsAuthenticated || System.Web.HttpContext.Current.Session["IdArticuloComentario"] == null)
                    return string.Empty;
                ClsConeccion c = new ClsConeccion();            

                c.Abrir();
                try
                {
                    // A non-numeric id makes Convert.ToInt32 throw. The finally block still closes
                    // the connection, but the session key is kept.
                    c.AgregarParametros("idArticulo", Convert.ToInt32(System.Web.HttpContext.Current.Session["IdArticuloComentario"]));
                    c.AgregarParametros("Comentario", Comentario);
                    c.AgregarParametros("Usuario", System.Web.HttpContext.Current.User.Identity.Name );
                    c.EjecutarSp("sp_NewComentario");
                }
                finally
                {
                    c.Cerrar();
                }


                // Once the key is gone, a second call made before the page loads again fails the
                // null check above and returns empty.
                System.Web.HttpContext.Current.Session.Remove("IdArticuloComentario");                

            return string.Empty;
        }

    }
}
