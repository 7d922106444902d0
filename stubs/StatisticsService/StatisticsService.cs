// Stand-in for the statistics web service that Excavate.StatisticsWebWSDL.SyvoniaWSDL calls; not the
// original service. It answers the SOAP 1.1 RPC/encoded calls the program makes (intjAdd, BrowseAdd)
// on http://127.0.0.1:<port>/, stores each call as one line of its record file
// (method, then name=value per argument sent, tab-separated; one sent as nil has no "=") and answers "1".
// It also stands in for the outside address lookup page that the first-run report asks
// (Computer.GetIpCityPage): /ipcity.asp points on to /ip.asp, which tells the caller's address.
// Usage: StatisticsService.exe [port (8731)] [record file (statistics.log)]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace StatisticsService
{
    public sealed class Service : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _record;

        public Service(int port, string record)
        {
            _record = Path.GetFullPath(record);
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            _listener.BeginGetContext(Answer, null);
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
            string record = Path.GetFullPath(args.Length > 1 ? args[1] : "statistics.log");
            using (new Service(port, record))
            {
                Console.WriteLine("Statistics stand-in on http://127.0.0.1:{0}/, recording to {1}; Enter stops it.", port, record);
                Console.ReadLine();
            }
        }

        private void Answer(IAsyncResult ar)
        {
            HttpListenerContext c;
            try { c = _listener.EndGetContext(ar); _listener.BeginGetContext(Answer, null); }
            catch (Exception) { return; } // stopped
            if (c.Request.Url.AbsolutePath.EndsWith(".asp")) { Lookup(c); return; }
            string reply;
            try
            {
                XElement call = XDocument.Load(c.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                string method = call.Name.LocalName;
                if (method != "intjAdd" && method != "BrowseAdd") throw new NotSupportedException("no operation " + method);
                string line = method + string.Concat(call.Elements().Select(a =>
                    "\t" + a.Name.LocalName + ((string)a.Attribute(Xsi + "nil") == "true" ? "" : "=" + a.Value.Replace("\t", " ").Replace("\r", " ").Replace("\n", " "))));
                lock (this) File.AppendAllText(_record, line + Environment.NewLine, new UTF8Encoding(false));
                reply = "<" + method + "Response><return xsi:type=\"xsd:string\">1</return></" + method + "Response>";
            }
            catch (Exception e)
            {
                c.Response.StatusCode = 500;
                reply = "<soap:Fault><faultcode>soap:" + (e is IOException ? "Server" : "Client") + "</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>";
            }
            byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Soap + "\" xmlns:xsi=\"" + Xsi
                + "\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">" + reply + "</soap:Body></soap:Envelope>");
            c.Response.ContentType = "text/xml; charset=utf-8";
            c.Response.ContentLength64 = body.Length;
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }

        /// <summary>
        /// The lookup pages, in the machine's ANSI code page as the program reads them: the first sends
        /// the caller on with location.href; the second gives "[address]" and "来自：" with the place,
        /// ending at &lt;/center&gt;.
        /// </summary>
        private static void Lookup(HttpListenerContext c)
        {
            string page;
            if (c.Request.Url.AbsolutePath == "/ipcity.asp")
                page = "<html><script>\nlocation.href=\"" + c.Request.Url.GetLeftPart(UriPartial.Authority) + "/ip.asp\"\n</script></html>";
            else
            {
                const string place = "本机";
                page = "<html><body><center>您的IP是：[" + c.Request.RemoteEndPoint.Address + "] 来自：" + place + "</center></body></html>";
            }
            byte[] body = Encoding.Default.GetBytes(page);
            c.Response.ContentType = "text/html";
            c.Response.ContentLength64 = body.Length;
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }

        public void Dispose() => _listener.Close();
    }
}
