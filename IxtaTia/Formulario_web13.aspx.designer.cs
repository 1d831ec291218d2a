namespace IxtaTia
{
    public partial class Formulario_web13
    {
        protected global::System.Web.UI.WebControls.TextBox txtPalabraClaves;
        protected global::System.Web.UI.WebControls.TextBox txtTitulo;
        protected global::System.Web.UI.WebControls.RadioButton rdTodas;
        protected global::System.Web.UI.WebControls.RadioButton rdNotas;
        protected global::System.Web.UI.WebControls.RadioButton rdInformes;
        protected global::System.Web.UI.WebControls.RadioButton rdNoticas;
        protected global::System.Web.UI.WebControls.TextBox txtDesde;
        protected global::System.Web.UI.WebControls.TextBox txtHasta;
        protected global::System.Web.UI.WebControls.TextBox txtAutor;
        protected global::System.Web.UI.WebControls.TextBox txtInstitucion;
        protected global::System.Web.UI.WebControls.RadioButton rdValorados;
        protected global::System.Web.UI.WebControls.RadioButton rdLeido;
        protected global::System.Web.UI.WebControls.LinkButton btnBuscar;
        protected global::System.Web.UI.WebControls.HiddenField hidflag;
        protected global::System.Web.UI.WebControls.ListView ListViewArticulos;
        protected global::System.Web.UI.WebControls.DataPager DataPager1;
    }
}
