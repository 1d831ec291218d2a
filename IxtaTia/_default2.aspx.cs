/*
 * Page whose static [WebMethod] strFecha returns today's server date written out in Spanish, as
 * weekday, day, month name and year.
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
    public partial class default2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        [WebMethod]
        public static string strFecha(string str)
        {
            
                string[] day = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
                string[] months ={ "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio"
                                    , "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre"};
                string dd = DateTime.Today.Day.ToString();
                string yy = DateTime.Today.Year.ToString();
                // DayOfWeek counts from Sunday as 0, matching the array that starts at Domingo,
                // and Month runs 1-12, hence the minus one: a Wednesday is 3, Miércoles, and month
                // 12 is index 11, Diciembre.
                int dd1 = Convert.ToInt32(DateTime.Today.DayOfWeek);
                int mm = DateTime.Today.Month - 1;
                string fecha = day[dd1] + ", " + dd + " de " + months[mm] + " del " + yy + " ";
                return fecha; 
        }
    }
}
