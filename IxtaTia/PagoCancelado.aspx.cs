/*
 * Payment-cancelled page whose only logic is the strFecha page method. It builds a Spanish long
 * date from the server's current day in the form "<day name>, <day> de <month> del <year> ".
 * DayOfWeek 0 maps to "Domingo" and month 1 maps to index 0, "Enero".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;

namespace IxtaTia
{
    public partial class PagoCancelado : System.Web.UI.Page
    {
        protected void Page_Load( object sender, EventArgs e )
        {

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
            return strTablaDias[ int_diasemana ] + ", " + str_dia + " de " + strTablaMeses[ int_mes ] + " del " + str_año + " ";
        }

    }
}
