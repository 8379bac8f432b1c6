using System;
using System.Web;
using Omnificence.WebService;


public partial class service_WebService : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    { 
        // The whole body, sized by the declared Content-Length, is decoded as UTF-8 text.
        string strRequestXml = System.Text.Encoding.UTF8.GetString(Request.BinaryRead(Request.ContentLength));
        Omnificence.Trace.Logger.Log(strRequestXml);

        string strResultXml = ServiceManager.DoService(strRequestXml, this);
        Omnificence.Trace.Logger.Log(strResultXml);

        Response.Write(strResultXml);
    }
}
