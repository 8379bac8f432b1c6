// Stand-in for the Omnificence service framework, which can't be had: called members only.
using System;
using System.Security;
using System.Web.UI;
using System.Xml;

namespace Omnificence.Trace
{
    public static class Logger
    {
        public static void Log(string message)
        {
            Console.WriteLine(DateTime.Now.ToString("s") + " " + message);
        }
    }
}

namespace Omnificence.WebService
{
    public interface IService
    {
        string Answer(XmlElement request, Page page);
    }

    public static class ServiceManager
    {
        public static string DoService(string requestXml, Page page)
        {
            string answer;
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(requestXml);
                string name = document.DocumentElement.Name;
                Type type = Type.GetType("Omnificence.WebService." + name);
                if (type == null || !typeof(IService).IsAssignableFrom(type))
                {
                    throw new ArgumentException("No such service: " + name);
                }
                answer = ((IService)Activator.CreateInstance(type)).Answer(document.DocumentElement, page);
            }
            catch (Exception e)
            {
                answer = "<Error>" + SecurityElement.Escape(e.Message) + "</Error>";
            }
            return "<Response>" + answer + "</Response>";
        }
    }
}
