/*
 * Saves a course sign-up from the form through a stored procedure and answers with a browser
 * alert. The click handler opens the connection, adds named parameters, runs the procedure and
 * reads its reply. It closes the connection before choosing which message to write.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Generico.Coneccion;
using System.Data.SqlClient;

namespace IxtaTia.Curso
{
    public partial class Inscripcion : System.Web.UI.Page
    {
        protected void Page_Load( object sender, EventArgs e )
        {

        }

        protected void btnEnviar_Click( object sender, EventArgs e )
        {
            ClsConeccion lCon = new ClsConeccion();

            lCon.Abrir();

            //insertar

            lCon.AgregarParametros("NombreApellido", txtNombreApellido.Text);
            lCon.AgregarParametros("Email", txtEmail.Text);
            // Fields this form does not ask for are still sent, as empty strings.
            lCon.AgregarParametros("Profesion", "");
            lCon.AgregarParametros("ProfesionDescripcion", "");
            lCon.AgregarParametros("Extra", "");
            lCon.AgregarParametros("Invitado", "");
            lCon.AgregarParametros("Publicidad", "");
            lCon.AgregarParametros("Comentarios", "");
            lCon.AgregarParametros("Telefono", txtTelefono.Text);
            // The course key comes from the hidden field hdCurso, not from anything typed into the
            // text boxes.
            lCon.AgregarParametros("Evento", hdCurso.Value);
            // Payment method and state are fixed texts for every sign-up made here.
            lCon.AgregarParametros("MedioPago", "Deposito");
            lCon.AgregarParametros("EstadoPago", "Pendiente");

            SqlDataReader rd = lCon.EjecutarSpDataReader( "sp_ADM_NewPersonasJornadas" );
            int resultado = 0;

            // resultado ends as the first column of the last row read. With no rows it stays 0 and
            // the success branch runs.
            while( rd.Read() )
            {
                resultado = Convert.ToInt32( rd[ 0 ] );
            }
            lCon.Cerrar();

            // -1 is taken as the address already being registered, as the alert text says. Any
            // other value counts as accepted.
            if( resultado == -1 )
            {
                Response.Write( "<script> alert('No se puedo generar su solicitud ya que su casilla figura registrada. \\n Si persiste con el inconviente consultenos a traves del area de contactos');</script>" );
            }
            else
            {
                // Response.Write puts the script into the output ahead of the page markup. On
                // success it also redirects the browser away.
                Response.Write( "<script> alert('Se ha generado la solicitud correctamente');window.location=\"http://www.portal.example\";</script>" );
            }
        }
    }
}
