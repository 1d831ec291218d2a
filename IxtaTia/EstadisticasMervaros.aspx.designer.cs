namespace IxtaTia
{
    public partial class EstadisticasMervaros
    {
        protected global::System.Web.UI.WebControls.ListView ListView1;

        protected global::System.Web.UI.WebControls.DataPager DataPager1;
    }
}
