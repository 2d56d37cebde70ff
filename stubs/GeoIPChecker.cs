// Stand-in for the GeoIPChecker SOAP web service that GetIp's GeoIPCheckerSoapClient calls. It
// answers the SOAP 1.1 operations GetCity and GetCountry by finding the range that holds the IP
// in geoip-ranges.csv and returning the column that ReturnWhat names.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Xml;

namespace Stubs
{
    internal static class GeoIPChecker
    {
        private const String Tempuri = "http://tempuri.org/";

        // The first row names the columns: First, Last, then the ReturnWhat values.
        private static readonly String[][] Ranges = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "geoip-ranges.csv"))
            .Select(line => line.Split(',')).ToArray();

        public static (Int32, String, String) Answer(HttpRequest request)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(request.Body);
            XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
            names.AddNamespace("t", Tempuri);
            XmlElement call = (XmlElement)document.SelectSingleNode("//t:GetCity|//t:GetCountry", names);
            if (request.Method != "POST" || call == null)
            {
                return (404, "text/plain", "no such operation");
            }

            String ip = call["IP", Tempuri].InnerText;
            String returnWhat = call["ReturnWhat", Tempuri].InnerText;
            Console.WriteLine("GeoIPChecker: " + call.LocalName + " " + ip + " " + returnWhat);
            Int32 column = Array.IndexOf(Ranges[0], returnWhat);
            if (column < 2)
            {
                // An unknown ReturnWhat ends as a plain-text HTTP 500 through Http.Serve, not as
                // the soap:Fault envelope that SOAP 1.1 specifies for errors.
                throw new ArgumentException("unknown ReturnWhat " + returnWhat);
            }

            UInt32 address = ToNumber(ip);
            String[] range = Ranges.Skip(1).FirstOrDefault(r => ToNumber(r[0]) <= address && address <= ToNumber(r[1]));
            String result = range == null ? String.Empty : range[column];
            return (200, "text/xml; charset=utf-8", String.Format(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<{0}Response xmlns=\"{1}\"><{0}Result>{2}</{0}Result></{0}Response></soap:Body></soap:Envelope>",
                call.LocalName, Tempuri, SecurityElement.Escape(result)));
        }

        private static UInt32 ToNumber(String ipv4)
        {
            byte[] b = IPAddress.Parse(ipv4).GetAddressBytes();
            if (b.Length != 4)
            {
                throw new ArgumentException("not an IPv4 address: " + ipv4);
            }

            return ((UInt32)b[0] << 24) | ((UInt32)b[1] << 16) | ((UInt32)b[2] << 8) | b[3];
        }
    }
}
