namespace IxtaTia
{
    public partial class CambiarPassword
    {
        protected global::System.Web.UI.WebControls.ChangePassword ChangePassword1;
    }
}
