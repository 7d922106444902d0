/*
 * Starts the version service on a free loopback port, serving a temporary Versions folder with two
 * version directories, and checks through the client that an older install is offered the newer
 * version and its files while the newest install gets null.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Update.SyvoNiaVersion;
using Xunit;
using Version = Update.SyvoNiaVersion.Version;

namespace Tests
{
    public class VersionClientTests
    {
        [Fact]
        public void NewerVersionAndItsFilesForAnOlderInstallNoneForTheNewest()
        {
            using (var dir = new TempDir())
            {
                Directory.CreateDirectory(Path.Combine(dir.Path, "Versions", "1.0.0.1"));
                Directory.CreateDirectory(Path.Combine(dir.Path, "Versions", "1.0.0.2", "Skin"));
                dir.Write("Versions/1.0.0.2/Syvonia.exe", "new");
                dir.Write("Versions/1.0.0.2/Skin/SkinDefault.dll", "skin");
                // Port 0 makes the system choose a free port; stopping the listener releases it
                // for the service to bind.
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                HttpListener service = VersionService.Program.Start(port, "Versions");
                try
                {
                    var client = new SyvoNiaVersionClient(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:" + port + "/SyvoNiaVersion"));

                    Version ver = client.GetSyvoNiaVersion("1.0.0.1");
                    Assert.Equal(new[] { 1, 0, 0, 2 }, new[] { ver.Version1, ver.Version2, ver.Version3, ver.Version4 });
                    // Sorting makes the check independent of the order in which files are
                    // returned; the expected strings imply a folder path ending in a backslash and
                    // an empty path for root files.
                    Assert.Equal(new[] { @"Skin\SkinDefault.dll", "Syvonia.exe" },
                        client.GetSyvoNiaVersionFilePath(ver).Select(f => f.FilesPath + f.FilesName).OrderBy(s => s));

                    Assert.Null(client.GetSyvoNiaVersion("1.0.0.2"));
                }
                finally
                {
                    // Runs in finally so the port is released even when an assertion fails.
                    service.Stop();
                }
            }
        }
    }
}
