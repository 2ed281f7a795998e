using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Mvc;

namespace MyStack
{
    public partial class _Default : System.Web.UI.Page
    {

        public void Page_Load(object sender, EventArgs e)
        {
            // Extract the requested path
            string requestedPath = Request.Path;

            // Rewrite the path used to determine what to render to the MVC home page
            HttpContext.Current.RewritePath(Request.ApplicationPath, false);
            IHttpHandler httpHandler = new MvcHttpHandler();
            httpHandler.ProcessRequest(System.Web.HttpContext.Current);

            // Reset the path now that we're done
            HttpContext.Current.RewritePath(requestedPath, false);
        }
    }
}
