// Stand-in for the sign-in service: no password and no user store; it signs in the id it is given.
using System.Web.UI;
using System.Xml;

namespace Omnificence.WebService
{
    public class SignIn : IService
    {
        public string Answer(XmlElement request, Page page)
        {
            VisualInsight.User user = new VisualInsight.User();
            user.userid = int.Parse(request["userid"].InnerText);
            page.Session["User"] = user;
            return "<userid>" + user.userid + "</userid>";
        }
    }
}
