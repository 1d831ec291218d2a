/*
 * Serves a page that lists statistics rows from a stored procedure in a paged ListView. It also
 * offers two page methods for client script: one spells out today's date in Spanish, and one
 * returns the HTML list items of a menu. Each database step opens its own connection, loads the
 * reader into a DataTable and closes the connection, so no state is shared between calls.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Generico.Coneccion;
using System.Data;
using System.Data.SqlClient;

namespace IxtaTia
{
    public partial class EstadisticasMervaros : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Expires = 0 marks the response as already stale, so the browser asks again instead
            // of reusing a cached copy.
            Response.Expires = 0;
        }

        [System.Web.Services.WebMethod]        
        public static string strFecha(String str)
        {
            String[] semana = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
            String[] mes = { "Enero", "Febrero", "Marzo", "Abril",
                "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            String dia = DateTime.Today.Day.ToString();
            String anio = DateTime.Today.Year.ToString();
            // DayOfWeek counts from Sunday as 0, which is why the weekday array starts with
            // Domingo. The month is shifted down by one because the month array is indexed from 0.
            int numSemana = Convert.ToInt32(DateTime.Today.DayOfWeek);
            int Numero_mes = DateTime.Today.Month - 1;

            // The result reads "weekday, day de month del year", with a trailing space.
            return (semana[numSemana] + ", " + dia + " de " + mes[Numero_mes] + " del " + anio + " ");
        }
        [System.Web.Services.WebMethod]
        public static string MenuMervaRos(String str)
        {            
            ClsConeccion oConeccion = new ClsConeccion();
            oConeccion.Abrir();
            SqlDataReader tabla = oConeccion.EjecutarSqlDataReader("Select intIndice, varDescripcion from Indice where intRubro = 3");
            DataTable dt = new DataTable();
            dt.Load(tabla);
            oConeccion.Cerrar();
            
            // The incoming argument is overwritten. The result holds only li elements, so the
            // caller must supply the surrounding list element.
            str = "";
            foreach (DataRow dr in dt.Rows)
            {
                // Every row gets the same link target; only the text, taken from the second
                // column, differs.
                str = str + "<li><a href=\"http://www.portal-noticias.example/Mercado.aspx?E=MervaRos/\">" + dr[1].ToString() + " </a></li>";
            }
            // Four fixed entries always follow the database entries, so an empty query result
            // still yields these four.
            str = str + "<li><a target=\"_blank\" href=\"http://www.mervaros.com.ar/cotizaciones/merval/panel-merval/\">MERVAL </a></li>";
            str = str + "<li><a target=\"_blank\" href=\"http://www.mervaros.com.ar/cotizaciones/merval/panel-general/\">Panel Gral. </a></li>";
            str = str + "<li><a target=\"_blank\" href=\"http://www.mervaros.com.ar/cotizaciones/merval/titulos-publicos/\">Titulos Publicos </a></li>";
            str = str + "<li><a target=\"_blank\" href=\"http://www.portal-noticias.example/EstadisticasMervaros.aspx\">Estadisticas </a></li>";
            return str;
        }

        protected void DataPager1_PreRender(object sender, EventArgs e)
        {
            ClsConeccion oConeccion = new ClsConeccion();
            oConeccion.Abrir();
            SqlDataReader tabla = oConeccion.EjecutarSpDataReader("sp_GetEstadisticas");
            DataTable dt = new DataTable();
            dt.Load(tabla);
            // Binding in PreRender runs after postback events. Each request therefore re-reads
            // every row, and the DataPager shows its current page of them.
            ListView1.DataSource = dt;
            ListView1.DataBind();
            oConeccion.Cerrar();
        }
    }
}
