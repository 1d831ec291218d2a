/*
 * Signs a person up for the event "Curso7pro" from name, e-mail and phone, with payment recorded
 * as deposit and pending. The stored procedure's single result value chooses which alert the
 * browser shows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using Generico.Coneccion;
using System.Data.SqlClient;

namespace IxtaTia.Curso
{
    public partial class InscripcionRes : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnEnviar_Click(object sender, EventArgs e)
        {
            ClsConeccion c = new ClsConeccion();
            c.Abrir();

            c.AgregarParametros("NombreApellido", txtNombreApellido.Text);
           
            c.AgregarParametros("Email", txtEmail.Text);
            // Fields the form does not collect are sent as empty strings, not DBNull.
            c.AgregarParametros("Profesion", "");
            c.AgregarParametros("ProfesionDescripcion", "");
            c.AgregarParametros("Extra", "");
            c.AgregarParametros("Invitado", "");
            c.AgregarParametros("Publicidad", "");
            c.AgregarParametros("Comentarios", "");
            c.AgregarParametros("Telefono", txtTelefono.Text);
            c.AgregarParametros("Evento", "Curso7pro");
            c.AgregarParametros("MedioPago", "Deposito");
            c.AgregarParametros("EstadoPago", "Pendiente");


            SqlDataReader dr = c.EjecutarSpDataReader("sp_ADM_NewPersonasJornadas");
            // retorno ends up holding the first column of the last row read. With no rows it stays
            // 0, and the request takes the success branch.
            int retorno = 0;
            while (dr.Read())
            {
                retorno = Convert.ToInt32(dr[0]);                                   
            }
            c.Cerrar();

            // The alert text treats -1 as an e-mail address that is already registered.
            if (retorno == -1)
            {               
                // Response.Write puts this script ahead of the page markup, so the alert runs as
                // the response loads.
                Response.Write("<script> alert('No se puedo generar su solicitud ya que su casilla figura registrada. \\n Si persiste con el inconviente consultenos a traves del area de contactos');</script>");           
            }
            else
            {
                // The redirect sits in the same script after the alert, so it happens once the
                // user dismisses the message.
                Response.Write("<script> alert('Se ha generado la solicitud correctamente');window.location=\"http://www.portal.example\";</script>");
            }
        }
    }
}
