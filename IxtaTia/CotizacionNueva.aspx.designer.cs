namespace IxtaTia
{
    public partial class CotizacionNueva
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
