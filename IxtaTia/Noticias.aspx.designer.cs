namespace IxtaTia
{
    public partial class Noticias
    {
        protected global::System.Web.UI.WebControls.ListView ListViewArticulos;

        protected global::System.Web.UI.WebControls.DataPager DataPager1;
    }
}
