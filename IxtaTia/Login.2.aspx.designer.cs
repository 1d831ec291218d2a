namespace IxtaTia
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.LoginName lgnName;
        protected global::System.Web.UI.WebControls.LoginStatus LoginStatus1;
        protected global::System.Web.UI.WebControls.Login Login1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    }
}
