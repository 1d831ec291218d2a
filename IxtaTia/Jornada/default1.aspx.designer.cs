namespace IxtaTia.Jornada
{
    public partial class default1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
