/*
 * Searches articles by keywords, title, section, date range, author and institution, and lists the
 * matches in a ListView with a DataPager. Criteria come from the query string on first load or
 * from the text boxes on the search button. They are kept in ViewState properties because Limpiar
 * empties the boxes after every search. Buscar reads only those properties and the section radio
 * buttons, sends them to the spBusqueda stored procedure and binds the result. The pager's
 * PreRender runs Buscar again, so every request that renders the pager rebinds the list from the
 * stored criteria.
 */
using System;
using System.Data;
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
    public partial class Formulario_web13 : System.Web.UI.Page
    {
        #region properties
        /// <summary>
        /// Each criterion property stores its text in ViewState so it survives postbacks; when
        /// nothing is stored the getter returns an empty string, which Buscar reads as "no filter".
        /// </summary>
        public string Autor
        {
            set
            {
                ViewState.Add("Autor", value);
            }
            get
            {
                return (ViewState["Autor"] == null) ? "" : ViewState["Autor"].ToString();
            }
        }
        public string PalabraClaves
        {
            set
            {
                ViewState.Add("PalabraClaves", value);
            }
            get
            {
                return (ViewState["PalabraClaves"] == null) ? "" : ViewState["PalabraClaves"].ToString();
            }
        }
        public string Titulo
        {
            set
            {
                ViewState.Add("Titulo", value);
            }
            get
            {
                return (ViewState["Titulo"] == null) ? "" : ViewState["Titulo"].ToString();
            }
        }
        public string Institucion
        {
            set
            {
                ViewState.Add("Institucion", value);
            }
            get
            {
                return (ViewState["Institucion"] == null) ? "" : ViewState["Institucion"].ToString();
            }
        }
        public string Desde
        {
            set
            {
                ViewState.Add("Desde", value);
            }
            get
            {
                return (ViewState["Desde"] == null) ? "" : ViewState["Desde"].ToString();
            }
        }

        public string Hasta
        {
            set
            {
                ViewState.Add("Hasta", value);
            }
            get
            {
                return (ViewState["Hasta"] == null) ? "" : ViewState["Hasta"].ToString();
            }
        }
        #endregion

        #region Contol
        protected void Page_Load(object sender, EventArgs e)
        {

            // Adds a client-side handler that runs before the button's postback.
            btnBuscar.Attributes.Add("onclick", "apagarInicio();");
            if (!IsPostBack)
            {
                // Only the Valor parameter is read, as a keyword search, and only on the first
                // request; postbacks rely on the values already in ViewState.
                if (Request.QueryString.Count > 0)
                {
                    PalabraClaves = Request.QueryString["Valor"];
                    Buscar();
                }
            }
        }
        protected void btnBuscar_Click(object sender, EventArgs e)
        {
            // Nothing is stored or searched unless at least one of the six boxes has text, so an
            // empty click keeps the previous criteria.
            if (txtAutor.Text.Length > 0 || txtPalabraClaves.Text.Length > 0 || txtTitulo.Text.Length > 0 || txtInstitucion.Text.Length > 0 || txtDesde.Text.Length > 0 ||
                    txtHasta.Text.Length > 0)
            {
                Autor = txtAutor.Text;
                PalabraClaves = txtPalabraClaves.Text;
                Titulo = txtTitulo.Text;
                Institucion = txtInstitucion.Text;
                Desde = txtDesde.Text;
                Hasta = txtHasta.Text;
                // Records a fixed marker of "2" in a hidden field for the page's client side.
                hidflag.Value = "2";
                Buscar();
            }
        }
        /// <summary>
        /// Rebinding here, late in the page cycle, puts the ListView back in step with the pager's
        /// current page after paging postbacks that never reach btnBuscar_Click.
        /// </summary>
        protected void DataPager1_PreRender(object sender, EventArgs e)
        {
            Buscar();
        }
        #endregion
        #region Funciones

        private void Buscar()
        {
            // With no criterion stored at all, no query runs and the ListView is not bound.
            if (Autor.Length > 0 || PalabraClaves.Length > 0 || Titulo.Length > 0 || Institucion.Length > 0 || Desde.Length > 0 ||
                Hasta.Length > 0)
            {
                ClsConeccion Conexion = new ClsConeccion();
                Conexion.Abrir();
                // Every text criterion is always sent, either as its text or as null when empty,
                // so the procedure always gets the same set of named parameters apart from
                // Seccion.
                if (PalabraClaves.Length > 0)
                    Conexion.AgregarParametros("PalabrasClaves", PalabraClaves);
                else
                    Conexion.AgregarParametros("PalabrasClaves", null);
                if (Titulo.Length > 0)
                    Conexion.AgregarParametros("Titulo", Titulo);
                else
                    Conexion.AgregarParametros("Titulo", null);
                // "Todas" sends a null section; otherwise the checked radio button picks the
                // section name, and if none of the four is checked no Seccion parameter is added.
                if (rdTodas.Checked)
                    Conexion.AgregarParametros("Seccion", null);
                else
                {
                    if (rdInformes.Checked)
                        Conexion.AgregarParametros("Seccion", "INFORMES");
                    if (rdNotas.Checked)
                        Conexion.AgregarParametros("Seccion", "NOTAS");
                    if (rdNoticas.Checked)
                        Conexion.AgregarParametros("Seccion", "NOTICIAS");
                }
                DateTime fecha;
                if (Desde.Length > 0)
                {
                    string c;
                    // Reads the date as the site's culture writes it (dd/mm/yyyy) and passes it as
                    // yyyymmdd, e.g. "5/3/2024" becomes "20240305"; text that is no date sets no bound.
                    c = DateTime.TryParse(Desde, out fecha) ? fecha.ToString("yyyyMMdd") : null;
                    Conexion.AgregarParametros("Desde", c);
                }
                else
                    Conexion.AgregarParametros("Desde", null);

                if (Hasta.Length > 0)
                {
                    string c;
                    c = DateTime.TryParse(Hasta, out fecha) ? fecha.ToString("yyyyMMdd") : null;
                    Conexion.AgregarParametros("Hasta", c);
                }
                else
                    Conexion.AgregarParametros("Hasta", null);
                if (Autor.Length > 0)
                    Conexion.AgregarParametros("Autor", Autor);
                else
                    Conexion.AgregarParametros("Autor", null);
                if (Institucion.Length > 0)
                    Conexion.AgregarParametros("Institucion", Institucion);
                else
                    Conexion.AgregarParametros("Institucion", null);
                // Orden is always sent as null; the rdValorados and rdLeido buttons are not read.
                Conexion.AgregarParametros("Orden", null);
                try
                {
                    SqlDataReader dre = Conexion.EjecutarSpDataReader("spBusqueda");
                    DataTable dt = new DataTable();
                    dt.Load(dre);
                    ListViewArticulos.DataSource = dt;
                    ListViewArticulos.DataBind();
                    // The boxes are emptied only after a successful bind; ViewState still holds
                    // the criteria for later paging.
                    Limpiar();
                }
                finally
                {
                    // Closes the connection whether the query and bind succeed or throw.
                    Conexion.Cerrar();
                }
            }
        }
        #endregion

        #region metodos

        [WebMethod]
        public static string strFecha(string str)
        {
            string[] dias = { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
            string[] meses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
            string sDia = DateTime.Today.Day.ToString();
            string sAño = DateTime.Today.Year.ToString();
            int dia = Convert.ToInt32(DateTime.Today.DayOfWeek);
            int mes = DateTime.Today.Month - 1;
            string strFecha;
            // Same Spanish date text as the other pages' strFecha, e.g. "Viernes, 12 de Julio del
            // " followed by the year and a space.
            strFecha = dias[dia] + ", " + sDia + " de " + meses[mes] + " del " + sAño + " ";
            return strFecha;
        }
        /// <summary>
        /// Clears only the text boxes, never the ViewState criteria or the radio buttons.
        /// </summary>
        private void Limpiar()
        {
            txtPalabraClaves.Text = string.Empty;
            txtTitulo.Text = string.Empty;
            txtDesde.Text = string.Empty;
            txtHasta.Text = string.Empty;
            txtAutor.Text = string.Empty;
            txtInstitucion.Text = string.Empty;
        }

        #endregion
    }
}
