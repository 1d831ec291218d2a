/*
 * Login popup page. When the request is already authenticated, it registers a startup script that
 * posts back the parent window's form with an empty target and then calls the parent's
 * js_ClosePopUpJquery. Its two page methods are declared with session access enabled.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Generico.Coneccion;
using System.Web.Services;

namespace IxtaTia
{
    public partial class Loginaspx : System.Web.UI.Page
    {
        protected void Page_Load( object sender, EventArgs e )
        {
            if( HttpContext.Current.User.Identity.IsAuthenticated )
                RegisterStartupScript( "Cierre", "<script>window.parent.__doPostBack('',''); window.parent.js_ClosePopUpJquery();</script>" );
        }

        [WebMethod( EnableSession = true )]
        public static string strLogin( string usr, string pwd )

        {
            return ("");
        }


        [WebMethod( EnableSession = true )]
        public static string strEstadoLog()
        {
            return ("");
        }
    }
}
