namespace IxtaTia
{
    public partial class Eventos1
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.TextBox txtNombreApellido;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFNombreApellido;

        protected global::System.Web.UI.WebControls.TextBox txtEmail;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFEmail;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.DropDownList ddlTipoTrabajo;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFTipoTrabajo;

        protected global::System.Web.UI.WebControls.DropDownList ddlDetalleTrabajo;

        protected global::System.Web.UI.WebControls.Label lblOtros;

        protected global::System.Web.UI.WebControls.TextBox txtOtros;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfOtros;

        protected global::System.Web.UI.WebControls.TextBox ddlInvitado;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFInvitado;

        protected global::System.Web.UI.WebControls.TextBox ddlPublicidad;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.TextBox txtComentario;

        protected global::System.Web.UI.WebControls.Button btnEnviar;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    }
}
