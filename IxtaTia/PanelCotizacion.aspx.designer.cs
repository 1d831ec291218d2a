namespace IxtaTia
{
    public partial class PanelCotizacion
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
    }
}
