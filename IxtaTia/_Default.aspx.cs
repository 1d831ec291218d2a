/*
 * Code-behind for the _Default page, whose Page_Load is empty, so requests run no server code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IxtaTia
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
