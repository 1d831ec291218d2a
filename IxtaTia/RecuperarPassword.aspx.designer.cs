namespace IxtaTia
{
    public partial class RecuperarPassword
    {
        protected global::System.Web.UI.WebControls.PasswordRecovery PasswordRecovery1;
    }
}
