namespace Administracion
{
    public partial class DefaultCotizaciones
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ROFEX;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblDesde;
        protected global::System.Web.UI.WebControls.TextBox txtDesdeHistoricoCotizaciones;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.DropDownList DDL1;
        protected global::System.Web.UI.WebControls.TextBox txtDesdeComparar;
        protected global::System.Web.UI.WebControls.TextBox txtHastaComparar;
        protected global::System.Web.UI.WebControls.DropDownList DDL2;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.TextBox txtDesdeHistoricoEntidad;
        protected global::System.Web.UI.WebControls.TextBox txtHastaHistoricoEntidad;
        protected global::System.Web.UI.WebControls.DropDownList DDL3;
    }
}
