namespace Administracion
{
    public partial class Cotizaciones
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
