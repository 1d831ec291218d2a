/*
 * Registration page built on a CreateUserWizard whose extra fields sit in the create-user step's
 * template and are fetched with FindControl each time they are used. On first load the job-type
 * list is filled from Trabajos and the detail list from TrabajoDetalle. The two selection handlers
 * then switch which fields show and reload the details. After the wizard creates the membership
 * user, CreatedUser passes the fields to sp_ADM_NewPersonasRegistrese and reports the result in a
 * client alert. strFecha separately returns today's date written in Spanish.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Generico.Coneccion;
using System.Web.Services;


namespace IxtaTia
{
    public partial class Registrese : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
            // Only the first request binds the lists; rebinding on postbacks would replace the
            // items and lose the user's choice before the change handlers read it.
            if (!IsPostBack)
            {
                const string busquedatipotrabajo = "Select * From Trabajos";
                ClsConeccion cn= new ClsConeccion();
                cn.Abrir();
                SqlDataReader dr = cn.EjecutarSqlDataReader(busquedatipotrabajo);
                System.Data.DataTable dt = new System.Data.DataTable();
                dt.Load(dr);
                DropDownList cd;
                // Template controls are not page fields, so they are looked up by ID inside the
                // create-user step's container; a wrong ID gives null and the next line throws.
                cd = (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("ddlTipoTrabajo");
                cd.DataSource = dt;
                // Items show Descripcion and carry id; the change handler branches on the ids "1"
                // to "4", so only items with those ids switch the layout.
                cd.DataTextField = "Descripcion";
                cd.DataValueField = "id";
                cd.DataBind();
                cn.Cerrar();

                // Right after binding nothing is chosen, and a DropDownList then reports its first
                // item as selected, so details load for the first job type.
                CargarDetalle();
            }
        }
        /// <summary>
        /// Static page method callable from client script; it ignores str and formats the server's
        /// current date. Example: on a Wednesday in March, DayOfWeek 3 picks "Miércoles" and month
        /// 3 minus 1 picks "Marzo", giving "Miércoles, &lt;day&gt; de Marzo del &lt;year&gt; " with
        /// a trailing space.
        /// </summary>
        [WebMethod]
        public static string strFecha(string str)
        {
            string[] D = new string[] { "Domingo", "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado" };
            string[] M = new string[] { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };

            string dayOfMonth = DateTime.Today.Day.ToString();
            string year = DateTime.Today.Year.ToString();
            int dayOfWeek = Convert.ToInt32(DateTime.Today.DayOfWeek);
            // Month runs 1 to 12, so subtracting 1 gives an index from 0 to 11 into M.
            int iMonth = (DateTime.Today.Month) - 1;

            return D[dayOfWeek] + ", " + dayOfMonth + " de " + M[iMonth] + " del " + year + " ";
            
        }
        /// <summary>
        /// Rearranges the extra fields by job-type id. 1 shows only the detail list. 2 and 3 add
        /// the labelled free-text box. 4 hides the detail list and shows the box unlabelled. Any
        /// other value changes nothing.
        /// </summary>
        protected void ddlTipoTrabajo_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddlTipoTrabajo;
            DropDownList ddlDetalleTrabajo;
            TextBox txtOtros;
            Label lblOtros;

            ddlTipoTrabajo = (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("ddlTipoTrabajo");
            ddlDetalleTrabajo = (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("ddlDetalleTrabajo");
            txtOtros = (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("txtOtros");
            lblOtros = (Label)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("lblOtros");

            if (ddlTipoTrabajo.SelectedValue == "1")
            {
                ddlDetalleTrabajo.Visible = true;
                txtOtros.Visible = false;
                lblOtros.Visible = false;
                // Clearing the box keeps text typed under a previous type from being saved as
                // Otros.
                txtOtros.Text = "";
                CargarDetalle();
            }
            else if (ddlTipoTrabajo.SelectedValue == "2")
            {
                ddlDetalleTrabajo.Visible = true;
                txtOtros.Visible = true;
                lblOtros.Visible = true;
                lblOtros.Text = "Empresa";
                txtOtros.Text = "";
                CargarDetalle();
            }
            else if (ddlTipoTrabajo.SelectedValue == "3")
            {
                ddlDetalleTrabajo.Visible = true;
                txtOtros.Visible = true;
                lblOtros.Visible = true;
                lblOtros.Text = "Institución";
                txtOtros.Text = "U N R";
                CargarDetalle();
                // Set after CargarDetalle because DataBind replaces the items; if the type-3
                // details have no item with value "19", this assignment throws.
                ddlDetalleTrabajo.SelectedValue = "19";

            }
            else if (ddlTipoTrabajo.SelectedValue == "4")
            {
                // The detail list is not reloaded here, so it keeps its earlier items, and
                // CreatedUser still reads its selected text for Detalle.
                ddlDetalleTrabajo.Visible = false;
                txtOtros.Visible = true;
                txtOtros.Text = "";
                lblOtros.Visible = false;
            }
        }

        /// <summary>
        /// For job type 1, choosing the detail whose text is "Otros" reveals the free-text box
        /// without its label; every other combination leaves the fields as they are.
        /// </summary>
        protected void ddlDetalleTrabajo_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList ddlTipoTrabajo;
            DropDownList ddlDetalleTrabajo;
            TextBox txtOtros;
            Label lblOtros;

            ddlTipoTrabajo = (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("ddlTipoTrabajo");
            ddlDetalleTrabajo = (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("ddlDetalleTrabajo");
            txtOtros = (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("txtOtros");
            lblOtros = (Label)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("lblOtros");

            if (ddlTipoTrabajo.SelectedValue == "1" && ddlDetalleTrabajo.SelectedItem.Text == "Otros")
            {
                txtOtros.Visible = true;
                lblOtros.Visible = false;
            }
        }

        /// <summary>
        /// Rebinds the detail list with the TrabajoDetalle rows whose trabajo column equals the
        /// selected job-type id, showing Detalle and using id as the value.
        /// </summary>
        private void CargarDetalle() 
        {
            DropDownList ddlTipoTrabajo;
            DropDownList ddlDetalleTrabajo;
            ddlTipoTrabajo = (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("ddlTipoTrabajo");
            ddlDetalleTrabajo = (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("ddlDetalleTrabajo");

            int idTrabajo;
            // If the selected value is not an integer (an empty list gives ""), TryParse leaves 0
            // and the query asks for trabajo = 0. Example: id "2" gives "...where trabajo = 2".
            int.TryParse(ddlTipoTrabajo.SelectedValue, out idTrabajo);
            string busquedatipotrabajo = "Select * From TrabajoDetalle where trabajo = " + idTrabajo.ToString();
            ClsConeccion cn = new ClsConeccion();
            cn.Abrir();
            SqlDataReader dr = cn.EjecutarSqlDataReader(busquedatipotrabajo);
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Load(dr);
            ddlDetalleTrabajo.DataSource = dt;
            ddlDetalleTrabajo.DataTextField = "Detalle";
            ddlDetalleTrabajo.DataValueField = "id";
            ddlDetalleTrabajo.DataBind();
            cn.Cerrar();
        }

        /// <summary>
        /// Runs after the wizard has already created the membership account, so a -1 from the
        /// procedure does not remove that account; it only changes the message shown.
        /// </summary>
        protected void CreateUserWizard1_CreatedUser(object sender, EventArgs e)
        {
            ClsConeccion cn = new ClsConeccion();
            try
            {
                cn.Abrir();
                TextBox Usuario;
                TextBox Nombre;
                TextBox Apellido;
                TextBox mail;
                TextBox Telefono;
                DropDownList TipoTrabajo;
                DropDownList ddlDetalleProfesion;
                TextBox Password;
                TextBox txtOtros;
                CheckBox Boletin;
                TextBox txtCiudad;

                Usuario = (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("UserName");
                cn.AgregarParametros("Apodo", Usuario.Text);
                Nombre = (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("txtNombre");
                cn.AgregarParametros("Nombre", Nombre.Text);
                Apellido = (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("txtApellido");
                cn.AgregarParametros("Apellido", Apellido.Text);
                mail = (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("Email");
                cn.AgregarParametros("mail", mail.Text);
                Telefono = (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("Telefono");
                cn.AgregarParametros("Telefono", Telefono.Text);
                TipoTrabajo = (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("ddlTipoTrabajo");
                // Profesion receives the type's display text, not its id.
                cn.AgregarParametros("Profesion", TipoTrabajo.SelectedItem.Text);
                cn.AgregarParametros("TipoIngreso", 2);
                Password = (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("Password");
                cn.AgregarParametros("password", Password.Text);
                Boletin = (CheckBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("chkNewsLetter");
                // Boolean.ToString gives "True" or "False", so news receives "T" or "F".
                cn.AgregarParametros("news", Boletin.Checked.ToString().Substring(0,1));
                txtCiudad = (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("txtCiudad");
                cn.AgregarParametros("Ciudad", txtCiudad.Text);
                ddlDetalleProfesion = (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("ddlDetalleTrabajo");
                cn.AgregarParametros("Detalle", ddlDetalleProfesion.SelectedItem.Text);
                txtOtros = (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl("txtOtros");
                cn.AgregarParametros("Otros", txtOtros.Text);
                SqlDataReader dr;
                dr = cn.EjecutarSpDataReader("sp_ADM_NewPersonasRegistrese");
                int retorno = 0;
                // Each row overwrites retorno, so the first column of the last row wins; with no
                // rows it stays 0, which counts as success below.
                while (dr.Read())
                {
                    
                    retorno = Convert.ToInt32(dr[0]);
                    
                }
                cn.Cerrar();
                // -1 is the case the alert text describes as an e-mail address already registered;
                // any other value shows success and sends the browser to the portal site.
                if (retorno == -1)
                {
                    String cadenaalert;
                    // The escaped backslash reaches the browser as the JavaScript line-break
                    // escape inside the alert text.
                    cadenaalert = "<script> alert('No se puedo registrar ya que su casilla figura registrada.\\n Si persiste con el inconviente consultenos a traves del area de contactos');</script>";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Al1", cadenaalert, false);
                }
                else 
                {
                    String cadenaalert;
                    cadenaalert = "<script> alert('Se ha registrado correctamente');window.location=\"http://www.portal.example\";</script>";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Al1", cadenaalert, false);
                }
            }
            catch (Exception err)
            {
                String cadenaalert;
                // JavaScriptStringEncode escapes quotes and line breaks in the message so it
                // cannot end the alert('...') literal early.
                cadenaalert = "<script> alert('" + HttpUtility.JavaScriptStringEncode(err.Message) + "');</script>";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Al1", cadenaalert, false);
            }
            finally
            {
                cn.Cerrar();
            }
        }
    }
}
