/*
 * Runs Excavate's User reports against a StatisticsService.Service on a free loopback port, with
 * Excavate's settings pointed at it. It then reads what the service recorded in statistics.log
 * inside a TempDir. Each test gets its own service and folder from the constructor, and Dispose
 * removes both. Results are polled with WaitFor for the record file or the first-run flag to
 * change. The tests cover two reports: the first-run registration, which clears TheFirstRun only
 * when the service accepts it, and the daily report, which is sent only while exactly one process
 * named SyvoNia runs.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Excavate;
using Xunit;

namespace Tests
{
    /// <summary>Excavate's reports, through its own code, to the statistics stand-in on a free port.</summary>
    public sealed class StatisticsTests : IDisposable
    {
        private readonly TempDir _dir = new TempDir();
        private readonly StatisticsService.Service _service;
        private readonly string _record;

        public StatisticsTests()
        {
            int port = FreePort();
            _record = Path.Combine(_dir.Path, "statistics.log");
            // The service writes one line per accepted call to _record, and the file does not
            // exist until the first call.
            _service = new StatisticsService.Service(port, _record);
            SetUrls(port);
        }

        /// <summary>Mono's test host reads no .config for the settings, so the URLs go onto the (internal) settings object.</summary>
        private static void SetUrls(int port)
        {
            // Reaches the internal Settings class through the Excavate assembly, found from User,
            // and writes both URLs into its Default instance.
            var settings = (SettingsBase)typeof(User).Assembly.GetType("Excavate.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["Excavate_StatisticsWebWSDL_SyvoniaWSDL"] = "http://127.0.0.1:" + port + "/webservice/intjAdd.php";
            settings["Excavate_Computer_IpCity"] = "http://127.0.0.1:" + port + "/ipcity.asp";
        }

        [Fact]
        public void FirstRunSendsIntjAddWithTheMachinesDataAndClearsTheFlag()
        {
            _dir.Write("Conf/Configure.ini", "[Configure]\r\nTheFirstRun=False\r\nVersion=1.0.0.1\r\n");
            new User().UserRegisterAdd();
            // With TheFirstRun False nothing is sent, so the record file is still absent after
            // half a second.
            Assert.False(WaitFor(() => File.Exists(_record), 500));

            _dir.Write("Conf/Configure.ini", "[Configure]\r\nTheFirstRun=True\r\nVersion=1.0.0.1\r\n");
            var com = new Computer();
            new User().UserRegisterAdd();

            // UserRegisterAdd clears TheFirstRun in Configure.ini once the service accepts the
            // call, so the test watches the flag.
            Assert.True(WaitFor(() => !com.IsFirstRun(), 10000));
            // One tab-separated line holds the call name and the fields sent. Unique is the CPU ID
            // followed by the MAC address, and Address is Base64 of the place name in
            // Encoding.Default.
            Assert.Equal(new[] { "intjAdd\tUnique=" + com.GetCpuID() + com.GetMacAddress() + "\tuserIP=127.0.0.1\tchannels=1\tstVersion=1.0.0.1\tos="
                + com.GetSystemVersion() + "\tAddress=" + Convert.ToBase64String(Encoding.Default.GetBytes("本机")) }, File.ReadAllLines(_record));
        }

        [Fact]
        public void FailedOrRefusedFirstRunReportKeepsTheFlag()
        {
            _dir.Write("Conf/Configure.ini", "[Configure]\r\nTheFirstRun=True\r\nVersion=1.0.0.1\r\n");
            var com = new Computer();
            // FreePort returns a port that was just released, so the call finds no listener.
            SetUrls(FreePort()); // no service there
            new User().UserRegisterAdd();
            // Neither failure may clear the flag within two seconds.
            Assert.False(WaitFor(() => !com.IsFirstRun(), 2000));

            int port = FreePort();
            using (new StatisticsService.Service(port, _dir.Path)) // its record file is a folder: the call is refused
            {
                SetUrls(port);
                new User().UserRegisterAdd();
                Assert.False(WaitFor(() => !com.IsFirstRun(), 2000));
            }
        }

        [Fact]
        public void DailyReportIsSentOnlyWhenExactlyOneSyvoNiaRuns()
        {
            _dir.Write("Conf/Configure.ini", "[Configure]\r\nTheFirstRun=False\r\nVersion=1.0.0.1\r\n");
            string exe = Path.Combine(_dir.Path, "SyvoNia");
            // GetProcessesByName matches the file name, so copies of /bin/sleep started from this
            // path count as SyvoNia for 60 seconds.
            File.Copy("/bin/sleep", exe); // a process named SyvoNia
            Process first = Process.Start(exe, "60"), second = Process.Start(exe, "60");
            try
            {
                // Both copies must be visible before the first report, which must send nothing
                // while two run.
                Assert.True(WaitFor(() => Process.GetProcessesByName("SyvoNia").Length == 2, 5000));
                new User().UserDayRegister(RegisterType.Update);
                second.Kill();
                second.WaitForExit();
                new User().UserDayRegister(RegisterType.Run);
                Assert.True(WaitFor(() => File.Exists(_record), 10000));
                first.Kill();
                first.WaitForExit();
                // With no SyvoNia left, this report must add no second line within one second.
                new User().UserDayRegister(RegisterType.Update);
                Assert.False(WaitFor(() => File.ReadAllLines(_record).Length > 1, 1000));
            }
            finally
            {
                foreach (Process p in new[] { first, second })
                    if (!p.HasExited) p.Kill();
            }
            var com = new Computer();
            // Only the Run report reached the service, as BrowseAdd with Unique and startVer. The
            // RegisterType value is not part of the line.
            Assert.Equal(new[] { "BrowseAdd\tUnique=" + com.GetCpuID() + com.GetMacAddress() + "\tstartVer=1.0.0.1" }, File.ReadAllLines(_record));
        }

        private static bool WaitFor(Func<bool> done, int ms)
        {
            // Checks every 20 ms until done holds or ms elapse, then checks once more. With ms
            // 500, a condition that turns true at 510 ms still counts.
            for (var watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < ms; Thread.Sleep(20))
                if (done()) return true;
            return done();
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port. It is read and the listener is stopped, so
            // the service can bind it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            // The service is stopped before the folder holding its record is deleted.
            _service.Dispose();
            _dir.Dispose();
        }
    }
}
