// Stand-in for the licence server that ClsRegister.Register reaches through ServiceReference1.Service1Client.
// It answers the one operation the program calls, IsRegister (SOAP 1.1, action
// http://tempuri.org/IService1/IsRegister), and always refuses: IsRegisterResult is false.
// Usage: LicenceServer [address], the address defaulting to the endpoint in src/App.config.
using System;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace LicenceServer
{
    class Program
    {
        const string IsRegisterAction = "http://tempuri.org/IService1/IsRegister";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";

        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://localhost:8733/Service1/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("Licence server stand-in, refusing every IsRegister, at " + address);
            while (true)
            {
                Answer(listener.GetContext());
            }
        }

        static void Answer(HttpListenerContext context)
        {
            // Dispatched on the SOAP action, as the service does; the body must still be a SOAP envelope.
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            bool envelope;
            try
            {
                envelope = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body") != null;
            }
            catch (System.Xml.XmlException)
            {
                envelope = false;
            }

            XElement answer;
            if (action == IsRegisterAction && envelope)
            {
                answer = new XElement(Tempuri + "IsRegisterResponse", new XElement(Tempuri + "IsRegisterResult", false));
            }
            else
            {
                context.Response.StatusCode = 500;
                answer = new XElement(Soap + "Fault",
                    new XElement("faultcode", "s:Client"),
                    new XElement("faultstring", "Only IsRegister is answered here."));
            }
            Console.WriteLine(action + " -> " + answer.Name.LocalName);

            XDocument reply = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", answer)));
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
