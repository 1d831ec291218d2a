/*
 * Answers a client-script page call with today's date, written out in Spanish from the server's
 * clock; the page itself does nothing on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Generico.Coneccion;
using System.Data.SqlClient;
using System.Xml.Xsl;
using System.Web.Services;
using System.Net.Mail;
namespace IxtaTia
{
    public class Formulario_web11 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #region metodos
        [WebMethod]
        public static string strFecha(string str)
        {
            // Indexed by DayOfWeek, whose values run from 0 for Sunday to 6 for Saturday, so the
            // list has to start with Domingo.
            string[] dias = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
            string[] meses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            string sDia = DateTime.Today.Day.ToString();
            string sAño = DateTime.Today.Year.ToString();
            int dia = Convert.ToInt32(DateTime.Today.DayOfWeek);
            int mes = DateTime.Today.Month - 1;
            string strFecha;
            // Month runs from 1 to 12, so one is taken off to index meses; a Tuesday the 5th of
            // March gives "Martes, 5 de Marzo del " followed by the year and a trailing space.
            strFecha = dias[dia] + ", " + sDia + " de " + meses[mes] + " del " + sAño + " ";
            return strFecha;
        }
        #endregion
    }
}
