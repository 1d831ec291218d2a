/*
 * Sends a contact form's content by SMTP as a plain-text e-mail to the site's own mailbox, then
 * shows a confirmation alert in the browser. A static page method also returns today's date in
 * Spanish for client script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Net;
using System.Web.Services;
using Generico.Coneccion;
using System.Data.SqlClient;

namespace IxtaTia
{
    public partial class Formulario_web14 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnEnviar_Click(object sender, EventArgs e)
        {
            // Surname, e-mail and comment must all be non-empty; first name and phone are copied
            // into the message even when blank.
            if (this.txtApellido.Text.Length > 0 && this.txtMail.Text.Length > 0  && this.txtComentario.Text.Length > 0)
            {
                MailMessage email = new MailMessage();
                email.From = new MailAddress("info@portal-noticias.example");
                email.To.Add("info@portal-noticias.example");
                email.Subject = "Contacto";
                // Lines are joined with CRLF because the body is sent as plain text, not HTML.
                email.Body = "Contacto:" + txtApellido.Text + ", " + txtNombre.Text + "\r\n\r\n";
                email.Body += "Mail:" + txtMail.Text + "\r\n";
                email.Body += "Telefono:" + Telefono.Text + "\r\n";
                email.Body += "Descripción:" + txtComentario.Text;
                email.IsBodyHtml = false;
                email.Priority = MailPriority.Normal;
                // Host and credentials are set in code on every send.
                SmtpClient smtp = new SmtpClient();
                smtp.Host = "mail.portal-noticias.example";
                smtp.Credentials = new NetworkCredential("info@portal-noticias.example", "<SMTP_PASSWORD>");
                // If sending throws, the lines after it do not run, so neither the objects are
                // disposed nor the alert is registered.
                smtp.Send(email);                
                smtp.Dispose();
                email.Dispose();
                // The alert script is registered under the key "Cartel" and runs when the page
                // reloads after this postback.
                RegisterStartupScript("Cartel", "<script>alert('Su consulta ha sido enviada... en breve nos comunicaremos. ')</script>");


            }
        }
        #region V/M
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
            // Builds the date text from DayOfWeek (0 to 6) and Month minus one as array indexes.
            strFecha = dias[dia] + ", " + sDia + " de " + meses[mes] + " del " + sAño + " ";
            return strFecha;
        }
        #endregion
    }
}
