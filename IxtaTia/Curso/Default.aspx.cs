/*
 * Runs only on the first request, not on postbacks. It checks whether the Cursos row with idCurso
 * 1 still has room. If it has none, the browser shows a closing notice and is sent away. Room is
 * judged against the EntradasVendidas counter that PagoExitoso raises.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Generico.Coneccion;
using System.Data.SqlClient;

namespace IxtaTia.Curso
{
    public partial class Default : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if( !IsPostBack )
            {
                ClsConeccion lCon = new ClsConeccion();

                lCon.Abrir();

                int resultado = 0;
                 // The CASE yields 1 when Capacidad exceeds EntradasVendidas plus
                 // EntradasReservadas, else 0. For example, capacity 50 with 30 sold and 20
                 // reserved gives 0.
                 SqlDataReader rd = lCon.EjecutarSqlDataReader("Select Case when Capacidad > (EntradasVendidas + EntradasReservadas) then 1 else 0 end Capacidad from Cursos where idCurso = 1");

                 while (rd.Read())
                 {
                     resultado = Convert.ToInt32(rd[0]);
                 }
                 lCon.Cerrar();
                 // resultado starts at 0, so a missing Cursos row is handled the same as a full
                 // course.
                 if (resultado == 0)
                 {
                     RegisterClientScriptBlock("FinInscripcion", "<script>alert('La inscripción ha finalizado. Muchas gracias por su insteres.');window.location.href = \"http://www.portal.example\";</script>");
                 }

            }
            
        }
    }
}
