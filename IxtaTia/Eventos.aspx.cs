/*
 * Drives a registration form whose job-type list and dependent detail list come from the database.
 * The chosen type decides whether a free-text box, its label and its required validator are shown
 * and active. Page_Load fills both lists on the first request, and each change of type refills the
 * details through CargarDetalle, so the detail list follows the selected type. Both the initial
 * load and the send button only show an alert saying that registration has ended; no form data is
 * stored here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Generico.Coneccion;
using System.Data;
using System.Data.SqlClient;

namespace IxtaTia
{
    public partial class Eventos1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request binds the lists; on postbacks, view state keeps the user's
            // selection.
            if (!IsPostBack)
            {
                ClsConeccion oConeccion = new ClsConeccion();
                oConeccion.Abrir();
                SqlDataReader tabla = oConeccion.EjecutarSqlDataReader("Select * From Trabajos");
                DataTable dt = new DataTable();
                dt.Load(tabla);
                ddlTipoTrabajo.DataSource = dt;
                ddlTipoTrabajo.DataTextField = "Descripcion";
                ddlTipoTrabajo.DataValueField = "id";
                ddlTipoTrabajo.DataBind();
                oConeccion.Cerrar();
                // Runs after DataBind, so the detail list is filtered by whichever job type is
                // selected by default after binding.
                CargarDetalle();
                RegisterClientScriptBlock("FinInscripcion", "<script>alert('La inscripción ha finalizado. Muchas gracias por su insteres.');</script>");

            }            
        }


        protected void btnEnviar_Click(object sender, EventArgs e)
        {
            Response.Write("<script> alert('La inscripción ha finalizado. Muchas gracias por su interes.');</script>");
        }

        protected void ddlDetalleTrabajo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For job type 1 the free-text box and its validator are on only while "Otros" is
            // chosen.
            if (ddlTipoTrabajo.SelectedValue == "1" && ddlDetalleTrabajo.SelectedItem.Text == "Otros")
            {
                txtOtros.Visible = true;
                rfOtros.Enabled = true;
                lblOtros.Visible = false;
            }
            else if (ddlTipoTrabajo.SelectedValue == "1")
            {
                txtOtros.Visible = false;
                // lblOtros is left as it is in this branch. For any type other than 1, this
                // handler changes nothing.
                rfOtros.Enabled = false;
            }
        }

        protected void ddlTipoTrabajo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each branch clears or sets the box text, so text typed for the previous type does
            // not survive the postback.
            if (ddlTipoTrabajo.SelectedValue == "1")
            {
                ddlDetalleTrabajo.Visible = true;
                txtOtros.Visible = false;
                rfOtros.Enabled = false;
                lblOtros.Visible = false;
                txtOtros.Text = "";
                CargarDetalle();
            }
            else if (ddlTipoTrabajo.SelectedValue == "2")
            {
                ddlDetalleTrabajo.Visible = true;
                txtOtros.Visible = true;
                rfOtros.Enabled = true;
                lblOtros.Visible = true;
                lblOtros.Text = "<br/>Empresa";
                txtOtros.Text = "";
                CargarDetalle();
            }
            else if (ddlTipoTrabajo.SelectedValue == "3")
            {
                ddlDetalleTrabajo.Visible = true;
                txtOtros.Visible = true;
                rfOtros.Enabled = true;
                lblOtros.Visible = true;
                lblOtros.Text = "<br/>Institución";
                // Type 3 prefills the institution text, and the user can still edit it.
                txtOtros.Text = "U N R";
                CargarDetalle();
                // This must come after CargarDetalle, because the rebind replaces the items and
                // the value has to match one of the new items.
                ddlDetalleTrabajo.SelectedValue = "19";
            }
            else if (ddlTipoTrabajo.SelectedValue == "4")
            {
                // Type 4 hides the detail list and does not reload it, leaving the box as the only
                // input. Any value outside 1 to 4 leaves every control as it was.
                ddlDetalleTrabajo.Visible = false;
                txtOtros.Visible = true;
                txtOtros.Text = "";
                rfOtros.Enabled = true;
                lblOtros.Visible = false;
            }

        }

        private void CargarDetalle()
        {
            ClsConeccion oConeccion = new ClsConeccion();
            oConeccion.Abrir();
            int trabajo;
            // A selection that does not parse leaves trabajo at 0, so the query asks for the
            // details of type 0. Because the int is formatted, only digits reach the SQL text.
            int.TryParse(ddlTipoTrabajo.SelectedValue, out trabajo);
            SqlDataReader tabla = oConeccion.EjecutarSqlDataReader("Select * From TrabajoDetalle where trabajo = " + trabajo.ToString());
            DataTable dt = new DataTable();
            dt.Load(tabla);
            ddlDetalleTrabajo.DataSource = dt;
            ddlDetalleTrabajo.DataTextField = "Detalle";
            ddlDetalleTrabajo.DataValueField = "id";
            ddlDetalleTrabajo.DataBind();
            oConeccion.Cerrar();
        }

        
    }
}
