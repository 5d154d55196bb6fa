// Stand-in for the NCIIC ID-card check service: it is not the real service and calls nothing outside.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace NciicService
{
    /// <summary>
    /// Stand-in for the NCIIC service. Usage: NciicService.exe port registry-file. Answers the
    /// nciicCheck SOAP calls of Cap.Business.Components.NCIICWS.NciicServices on
    /// http://localhost:port/ from the registry file ("ID card number,name[,base64 photo]" lines,
    /// "#" lines are comments) until it is stopped.
    /// </summary>
    public static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Service = "urn:NciicServices";

        public static void Main(string[] args)
        {
            Dictionary<string, string[]> registry = File.ReadAllLines(args[1])
                .Where(line => line.Trim().Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split(','))
                .ToDictionary(entry => entry[0]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("NCIIC stand-in listening on http://localhost:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                XElement rows;
                try
                {
                    rows = Check(XDocument.Load(context.Request.InputStream).Descendants(Service + "request").Single().Value, registry);
                }
                catch (Exception e)
                {
                    rows = new XElement("ROWS", new XElement("ROW", new XElement("ErrorCode", "-1"), new XElement("ErrorMsg", e.Message)));
                }
                XElement envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Body",
                    new XElement(Service + "nciicCheckResponse", new XElement(Service + "nciicCheckResult", rows.ToString(SaveOptions.DisableFormatting)))));
                byte[] body = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// One ROW per applicant ROW of the request (the first ROW names the columns): its ID
        /// card number and name, and whether each matches the registry, with the photo when both do.
        /// </summary>
        static XElement Check(string request, Dictionary<string, string[]> registry)
        {
            XElement rows = new XElement("ROWS");
            foreach (XElement row in XDocument.Parse(request).Root.Elements("ROW").Skip(1))
            {
                string id = row.Element("GMSFHM").Value, name = row.Element("XM").Value;
                string[] entry;
                bool idMatches = registry.TryGetValue(id, out entry), nameMatches = idMatches && entry[1] == name;
                rows.Add(new XElement("ROW",
                    new XElement("INPUT", new XElement("GMSFHM", id), new XElement("XM", name)),
                    new XElement("OUTPUT",
                        new XElement("GMSFHM", idMatches ? "一致" : "不一致"),
                        new XElement("XM", nameMatches ? "一致" : "不一致"),
                        new XElement("XP", nameMatches && entry.Length > 2 ? entry[2] : ""))));
            }
            return rows;
        }
    }
}
