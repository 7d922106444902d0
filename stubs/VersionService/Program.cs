// Stand-in for the version service that Update.exe asks for a newer version; not the original service.
// It answers the two SOAP calls of Update's SyvoNiaVersionClient (BasicHttpBinding, SOAP 1.1) from a
// folder of versions on this machine, and serves those versions' files over HTTP on 127.0.0.1.
// A version is a sub-folder named a.b.c.d holding the files to install, laid out as in the program's
// folder; it is offered as a file update (PacketType true, not silent, no SQL).
// Usage: VersionService.exe [port, default 8732] [versions folder, default Versions]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace VersionService
{
    [DataContract(Namespace = Program.DataNs)]
    public class Version
    {
        [DataMember] public int Version1;
        [DataMember] public int Version2;
        [DataMember] public int Version3;
        [DataMember] public int Version4;
        [DataMember] public string VersionUrl;
        [DataMember] public bool SilentUpdate;
        [DataMember] public bool PacketType;
        [DataMember] public string SQL;
    }

    [DataContract(Namespace = Program.DataNs)]
    public class FilePath
    {
        [DataMember] public string FilesPath;
        [DataMember] public string FilesName;
    }

    public static class Program
    {
        public const string DataNs = "http://schemas.datacontract.org/2004/07/SyvoNiaVersion";
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Tns = "http://tempuri.org/";

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8732;
            string folder = args.Length > 1 ? args[1] : "Versions";
            Start(port, folder);
            Console.WriteLine("Version service http://127.0.0.1:{0}/SyvoNiaVersion, versions in {1}", port, Path.GetFullPath(folder));
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Listens on 127.0.0.1:port until the returned listener is stopped.</summary>
        public static HttpListener Start(int port, string folder)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread loop = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    try { c = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(c, port, folder));
                }
            });
            loop.IsBackground = true;
            loop.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext c, int port, string folder)
        {
            try
            {
                if (c.Request.HttpMethod == "POST")
                    Call(c, port, folder);
                else
                    SendFile(c, folder);
                c.Response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(c.Request.Url + ": " + e.Message);
                c.Response.Abort();
            }
        }

        /// <summary>One SOAP call: GetSyvoNiaVersion(string Version) or GetSyvoNiaVersionFilePath(Version version).</summary>
        private static void Call(HttpListenerContext c, int port, string folder)
        {
            XElement call = XDocument.Load(c.Request.InputStream).Root.Element(XName.Get("Body", Soap)).Elements().First();
            string op = call.Name.LocalName;
            object result;
            if (op == "GetSyvoNiaVersion")
            {
                result = Newest(port, folder, (string)call.Element(XName.Get("Version", Tns)));
            }
            else if (op == "GetSyvoNiaVersionFilePath")
            {
                DataContractSerializer arg = new DataContractSerializer(typeof(Version), "version", Tns);
                result = Files(folder, (Version)arg.ReadObject(call.Element(XName.Get("version", Tns)).CreateReader()));
            }
            else
            {
                c.Response.StatusCode = 404;
                return;
            }
            MemoryStream ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("s", "Envelope", Soap);
                w.WriteStartElement("s", "Body", Soap);
                w.WriteStartElement(op + "Response", Tns);
                new DataContractSerializer(op == "GetSyvoNiaVersion" ? typeof(Version) : typeof(FilePath[]), op + "Result", Tns).WriteObject(w, result);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            c.Response.ContentType = "text/xml; charset=utf-8";
            c.Response.ContentLength64 = ms.Length;
            ms.WriteTo(c.Response.OutputStream);
        }

        /// <summary>The newest version folder above the installed version, or null.</summary>
        private static Version Newest(int port, string folder, string installed)
        {
            System.Version have, newest = null;
            if (!System.Version.TryParse(installed, out have))
                have = new System.Version(0, 0, 0, 0);
            foreach (string dir in Directory.GetDirectories(folder))
            {
                System.Version v;
                if (System.Version.TryParse(Path.GetFileName(dir), out v) && v.Revision >= 0 && v > have && (newest == null || v > newest))
                    newest = v;
            }
            if (newest == null)
                return null;
            return new Version { Version1 = newest.Major, Version2 = newest.Minor, Version3 = newest.Build, Version4 = newest.Revision,
                VersionUrl = "http://127.0.0.1:" + port + "/", PacketType = true, SQL = "" };
        }

        /// <summary>The files of a version: FilesPath is the sub-folder ending in \ (empty at the top).</summary>
        private static FilePath[] Files(string folder, Version v)
        {
            string dir = Path.Combine(folder, v.Version1 + "." + v.Version2 + "." + v.Version3 + "." + v.Version4);
            List<FilePath> files = new List<FilePath>();
            foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                string sub = Path.GetDirectoryName(f).Substring(dir.Length).TrimStart(Path.DirectorySeparatorChar);
                files.Add(new FilePath { FilesPath = sub.Length == 0 ? "" : sub.Replace(Path.DirectorySeparatorChar, '\\') + "\\", FilesName = Path.GetFileName(f) });
            }
            return files.ToArray();
        }

        /// <summary>A version's file, from the byte a resumed download asks for ("Range: bytes=N-").</summary>
        private static void SendFile(HttpListenerContext c, string folder)
        {
            string path = Path.Combine(folder, Uri.UnescapeDataString(c.Request.Url.AbsolutePath).Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
            if (!File.Exists(path))
            {
                c.Response.StatusCode = 404;
                return;
            }
            using (FileStream fs = File.OpenRead(path))
            {
                string range = c.Request.Headers["Range"];
                if (range != null && range.StartsWith("bytes="))
                {
                    fs.Position = long.Parse(range.Substring(6).TrimEnd('-'));
                    c.Response.StatusCode = 206;
                    c.Response.AddHeader("Content-Range", "bytes " + fs.Position + "-" + (fs.Length - 1) + "/" + fs.Length);
                }
                c.Response.ContentLength64 = fs.Length - fs.Position;
                fs.CopyTo(c.Response.OutputStream);
            }
        }
    }
}
