/*
 * Payment-success page that adds one to EntradasVendidas of the Cursos row with idCurso 1 on every
 * load, postbacks included. Curso/Default compares that counter, plus reservations, against
 * Capacidad. The page also exposes the same Spanish long-date page method as the other pages.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;

namespace IxtaTia
{
    public partial class PagoExitoso : System.Web.UI.Page
    {
        protected void Page_Load( object sender, EventArgs e )
        {
            //sumar 1 a entradas vendidas al momento que se confirma el pago correctamente.
            Generico.Coneccion.ClsConeccion lCon = new Generico.Coneccion.ClsConeccion();
            
            lCon.Abrir();
           
            string sql = "Update Cursos set EntradasVendidas=EntradasVendidas+1 where idCurso = 1";
            // The increment is written in SQL as the column plus one, so reading and writing the
            // count happen in a single statement.
            lCon.EjecutarSql(sql);

            lCon.Cerrar();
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
            // DayOfWeek 0 to 6 indexes the day names from Sunday, and Month minus 1 indexes the
            // month names.
            return strTablaDias[ int_diasemana ] + ", " + str_dia + " de " + strTablaMeses[ int_mes ] + " del " + str_año + " ";
        }

    }
}
