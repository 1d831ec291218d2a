/*
 * Page with no server-side behaviour beyond an empty Page_Load handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Generico.Coneccion;

namespace IxtaTia
{
    public partial class tasas : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
