/*
 * Password-recovery page that hosts a PasswordRecovery control and the shared long-date page
 * method. Button1_Click registers a startup alert: "NO" when the request is anonymous, otherwise
 * the signed-in user's name. Both alerts use the same empty script key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Web.Services;

namespace IxtaTia
{
    public partial class RecuperarPassword : System.Web.UI.Page
    {
        protected void Page_Load( object sender, EventArgs e )
        {
        }

        protected void PasswordRecovery1_SendingMail( object sender, MailMessageEventArgs e )
        {

        }

        protected void Button1_Click( object sender, EventArgs e )
        {
            if( !HttpContext.Current.User.Identity.IsAuthenticated )
            {
                RegisterStartupScript( "", "<script>alert('NO');</script>" );
            }
            else
                RegisterStartupScript( "", "<script>alert('" + HttpContext.Current.User.Identity.Name + "');</script>" );
        }

        [WebMethod]
        public static string strFecha( string str )
        {

            string[ ] strTablaDias = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
            string[ ] strTablaMeses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            string str_dia = DateTime.Today.Day.ToString();
            string str_año = DateTime.Today.Year.ToString();
            int int_diasemana = Convert.ToInt32( DateTime.Today.DayOfWeek );
            int int_mes = DateTime.Today.Month - 1;
            // DayOfWeek 0 to 6 picks a day name starting at "Domingo", and Month minus 1 picks a
            // month name, so month 1 gives "Enero".
            return strTablaDias[ int_diasemana ] + ", " + str_dia + " de " + strTablaMeses[ int_mes ] + " del " + str_año + " ";
        }
    }
}
