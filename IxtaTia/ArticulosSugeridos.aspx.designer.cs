namespace IxtaTia
{
    public partial class ArticulosSugeridos
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.ListView ListView1;
    }
}
