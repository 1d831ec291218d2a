/*
 * Runs the stored procedure sp_MasLeidas on every load, postbacks included, and binds its rows to
 * the page's ListView.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Generico.Coneccion;
using System.Data.SqlClient;
using System.Data;

namespace IxtaTia
{
    public partial class ArticulosLeidos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ClsConeccion c = new ClsConeccion();

            c.Abrir();
            try
            {
                // Seccion is always sent as the literal text "seccion". It is not taken from the
                // request.
                c.AgregarParametros("Seccion", "seccion");
                SqlDataReader dr = c.EjecutarSpDataReader("sp_MasLeidas");
                DataTable dt = new DataTable();
                // DataTable.Load reads every row now, so the rows stay available after the finally
                // block calls Cerrar.
                dt.Load(dr);
                              

                ListView1.DataSource = dt;
                ListView1.DataBind();
            }
            finally
            {
                c.Cerrar();
            }
        }
    }
}
