/*
 * Page code for a news listing: a page method builds today's date as Spanish text, and the article
 * ListView is rebound from a stored procedure each time the pager prerenders, with the connection
 * opened and closed within that one handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Generico.Coneccion;
using System.Data;
using System.Data.SqlClient;

namespace IxtaTia
{
    public partial class Noticias : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        [System.Web.Services.WebMethod]
        public static string strFecha(String str)
        {
            String[] semana = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
            String[] mes = { "Enero", "Febrero", "Marzo", "Abril",
                "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            String dia = DateTime.Today.Day.ToString();
            String anio = DateTime.Today.Year.ToString();
            // DayOfWeek converts to 0–6 starting at Sunday, so a Tuesday gives 2 and picks
            // "Martes" from semana.
            int numSemana = Convert.ToInt32(DateTime.Today.DayOfWeek);
            // December gives 12 - 1 = 11, the last index of mes, "Diciembre".
            int Numero_mes = DateTime.Today.Month - 1;

            // The returned text ends with a space after the year.
            return (semana[numSemana] + ", " + dia + " de " + mes[Numero_mes] + " del " + anio + " ");
        }


        protected void ListViewArticulos_PreRender(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Binds during the pager's PreRender so the ListView is filled with the page the pager has
        /// already set.
        /// </summary>
        protected void DataPager1_PreRender(object sender, EventArgs e)
        {
            ClsConeccion oConeccion = new ClsConeccion();
            oConeccion.Abrir();
            // All rows from sp_GetNoticias are loaded; the DataPager chooses which ones are
            // displayed.
            try
            {
                // Cerrar sits in finally, so the connection closes even when the procedure call or
                // Load throws.
                SqlDataReader tabla = oConeccion.EjecutarSpDataReader("sp_GetNoticias");
                DataTable dt = new DataTable();
                dt.Load(tabla);
                ListViewArticulos.DataSource = dt;
                ListViewArticulos.DataBind();
            }
            finally
            {
                oConeccion.Cerrar();
            }
        }
                
    }
}
