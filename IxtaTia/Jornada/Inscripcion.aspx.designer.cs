namespace IxtaTia.Jornada
{
    public partial class Inscripcion
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm frmInscripcion;

        protected global::System.Web.UI.ScriptManager ScriptManager1;
    }
}
