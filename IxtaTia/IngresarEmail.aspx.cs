/*
 * Subscribes an e-mail address to the newsletter and mails a welcome message. The click handler
 * first stores the address through sp_ADM_NewPersonasRegistrese. On success it builds the HTML
 * body and rewrites matching remote image URLs to cid references. It then attaches each image,
 * downloaded during the request, as a linked resource and sends the message through an SMTP server
 * on the local host. Any exception along the way ends in a browser alert showing its message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Generico.Coneccion;
using System.Data.SqlClient;
using System.IO;
using System.Net.Mail;


namespace IxtaTia
{
    public partial class IngresarEmail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnEnviar_Click(object sender, EventArgs e)
        {
            try
            {
                ClsConeccion c = new ClsConeccion();
                c.Abrir();

                // Only mail, TipoIngreso 2, news "T" and the Otros note carry values. Every other
                // column is sent as DBNull.
                c.AgregarParametros("Apodo", DBNull.Value);
                c.AgregarParametros("Nombre", DBNull.Value);
                c.AgregarParametros("Apellido", DBNull.Value);
                c.AgregarParametros("mail", txtEmail.Text.Trim());
                c.AgregarParametros("Telefono", DBNull.Value);
                c.AgregarParametros("Profesion", DBNull.Value);
                c.AgregarParametros("TipoIngreso",2);
                c.AgregarParametros("password", DBNull.Value);
                c.AgregarParametros("news", "T");
                c.AgregarParametros("Ciudad", DBNull.Value);
                c.AgregarParametros("Detalle", DBNull.Value);
                c.AgregarParametros("Otros", "Inscripto desde la Web");
                
                SqlDataReader dr = c.EjecutarSpDataReader("sp_ADM_NewPersonasRegistrese");
                // As in the event sign-up pages, retorno holds the first column of the last row
                // read, and -1 is treated as an address already subscribed.
                int retorno = 0;
                while (dr.Read())
                {
                    retorno = Convert.ToInt32(dr[0]);
                }
                c.Cerrar();

                if (retorno == -1)
                {
                    string script = "<script> alert('La dirección de e-mail ingresada ya se encuentra inscripta en nuestro Newsletter');</script>";
                   
                    // The script string carries its own script tags, hence the false flag. Every
                    // branch registers under the same key "Al1".
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Al1", script, false);   
                    
                }
                else
                {
                    MailMessage email = new MailMessage();

                    email.From = new MailAddress("info@portal.example");
                                        
                    email.To.Add(txtEmail.Text);
                    email.Subject = "NEWSLETTER IXTATIA - Suscripto";

                    string html = GetHtmlEmailInscripcionNewsletter();


                    List<string> Links = new List<string>();
                    int ImagenContador = 1;

                    // Each pass finds the first tag written exactly as <img alt="" src="http.
                    // Adding 17 skips <img alt="" src=" so the URL starts at "http". A tag with
                    // any other attribute between alt and src does not match and keeps its remote
                    // URL.
                    while (html.IndexOf("<img alt=\"\" src=\"http") > 0)
                    {
                        string link = html.Substring(html.IndexOf("<img alt=\"\" src=\"http") + 17);
                        string urlImagen = html.Substring(html.IndexOf("<img alt=\"\" src=\"http") + 17, (link.IndexOf("\" />")));

                        // If a style attribute comes before the close, the text is cut two
                        // characters before "style". This drops the closing quote and space,
                        // leaving only the URL.
                        if (urlImagen.IndexOf("style") > 0)
                            urlImagen = urlImagen.Substring(0, urlImagen.IndexOf("style") - 2);

                        Links.Add(urlImagen);
                        // Replacing the URL with cid:ImagenN removes "http" from that tag, which
                        // lets the loop end. Replace changes every copy of the same URL, so all of
                        // them point to one resource.
                        html = html.Replace(urlImagen, "cid:Imagen" + ImagenContador.ToString());

                        ImagenContador++;
                    }


                    // The view is built from the rewritten HTML, so its cid numbers must line up
                    // with the resources added below.
                    AlternateView view =
                        AlternateView.CreateAlternateViewFromString(html, System.Text.Encoding.UTF8, "text/html");

                    // Restarting at 1 and walking Links in insertion order gives the Nth URL the
                    // content id ImagenN, matching the Nth replacement above.
                    ImagenContador = 1;

                    foreach (string l in Links)
                    {
                        LinkedResource resources = null;
                        // These checks compare the text after the last dot case-sensitively. Only
                        // "Gif" and "jpg" get their own types; anything else, such as "png", "gif"
                        // or "JPG", is attached as image/png.
                        if (LinkExtension(l) == "Gif")
                            resources = new LinkedResource(Link(l), "image/gif");

                        if (LinkExtension(l) == "jpg")
                            resources = new LinkedResource(Link(l), "image/jpeg");

                        if (LinkExtension(l) != "jpg" && LinkExtension(l) != "Gif")
                            resources = new LinkedResource(Link(l), "image/png");


                        // Every image is downloaded during the request. A failed download throws
                        // into the catch, so no mail is sent, but the address is already saved by
                        // the procedure call above.
                        resources.ContentId = "Imagen" + ImagenContador.ToString();
                        view.LinkedResources.Add(resources);
                        ImagenContador++;
                    }

                    email.AlternateViews.Add(view);
                    email.Priority = MailPriority.Normal;                    

                    SmtpClient smtp = new SmtpClient();
                    // Only the host is set here. Port and credentials are left to SmtpClient.
                    smtp.Host = "localhost";

                    smtp.Send(email);
                    smtp.Dispose();
                    email.Dispose();

                    // js_ClosePopUpJquery is called on the parent window, so this line only works
                    // when the page sits in a frame whose parent defines that function.
                    string script = "<script> alert('Se ha registrado correctamente'); window.parent.js_ClosePopUpJquery();</script>";

                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Al1", script, false); 
                }
            }
            catch (Exception Ex)
            {
                // JavaScriptStringEncode escapes quotes and line breaks in the message so it fits
                // inside the single-quoted alert string.
                string script = "<script> alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');</script>";

                ScriptManager.RegisterStartupScript(this, this.GetType(), "Al1", script, false);  	
            }
        }

        private string LinkExtension(string Link)
        {
            return Link.Substring(Link.LastIndexOf(".") + 1);
        }

        private Stream Link(string link)
        {
            // Downloads the whole resource into memory, so the image's full size is held for the
            // rest of the send.
            System.Net.WebClient webClient = new System.Net.WebClient();
            Byte[] by = webClient.DownloadData(link);

            Stream ms = new MemoryStream(by);

            return ms;
        }

        /// <summary>
        /// Builds the fixed welcome body as one HTML string. Its img tags are the input scanned by
        /// the cid rewriting loop in btnEnviar_Click.
        /// </summary>
        private string GetHtmlEmailInscripcionNewsletter()
        {
            #region HTML
            string msg = "";

            msg += "<div style=\"padding: 30px; height: auto; background-color: rgb(243, 238, 225);\">";
            msg += "<div style=\"text-align: center;\">";
            msg += "</div>";

            msg += "<div style=\"text-align: center; background-color: white;\">";
            msg += "<div style=\"width: 100%; height: 20px; background-color: rgb(141, 105, 13);\"></div>";
            msg += "<table style=\"width: 96%; height: 120px; text-align: left; margin-top: 10px; margin-right: 2%; margin-left: 2%; border-bottom-color: rgb(141, 105, 13); border-bottom-width: 3px; border-bottom-style: double; background-color: white;\">";
            msg += "<tbody>";
            msg += "<tr>";
            msg += "<td>";
            msg += " <img alt=\"\" border=\"0\" src=\"http://www.portal.example/ckfinder/images/LogoNews.jpg\" style=\"width: 174px; height: 44px;\" /></td>";
            msg += "<td style=\"text-align: right;\">";
            msg += "<span style=\"font-family: arial,helvetica,sans-serif; font-size: 24px;\">Inscripción a <strong>Newsletter</strong></span><br />";
            msg += "<br />";
            msg += "<span style=\"color: black; font-family: arial,helvetica,sans-serif; font-size: 14px;\"><a href=\"http://www.portal.example\" style=\"text-decoration: none;\">www.portal.example</a></span></td>";
            msg += "</tr>";
            msg += "</tbody>";
            msg += "</table>";
            msg += "<p>";
            msg += "Bienvenido al servicio de Newsletter de IXTATIA";
            msg += "</p>";
            msg += "<p>";
            msg += "Si usted no se ha inscripto o no desea seguir recibiendo este newsletter, por favor env&iacute;e un mail haciendo click aqu&iacute;&nbsp;<a href=\"mailto:info@portal.example\">info@portal.example</a>&nbsp;con el t&iacute;tulo &quot;REMOVER&quot;";
            msg += "</p>";

            msg += "<div style=\"padding: 10px; height: 25px; text-align: right; background-color: rgb(141, 105, 13);\">";
            msg += "<a href=\"https://www.facebook.com/pages/Portal/000000000000000\" target=\"_blank\"><img alt=\"\" border=\"0\" src=\"http://www.portal.example/ckfinder/images/face.png\" style=\"border-width: 0px; border-style: solid; width: 23px; height: 22px;\" /></a> ";
            msg += "<a href=\"https://twitter.com/example\" target=\"_blank\"> <img alt=\"\" border=\"0\" src=\"http://www.portal.example/ckfinder/images/twit.png\" style=\"border-width: 0px; border-style: solid; width: 23px; height: 22px;\" /></a></div>";
            msg += "</div>";

            msg += "</div>";
            msg += "<p>";
            msg += "</p>";
            #endregion

            return msg;
        }
    }
}
