namespace IxtaTia
{
    public partial class tasas
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
