/*
 * Gathers facts about the local machine for reporting. Hardware identifiers and memory come from
 * WMI queries, the OS and browser versions from the runtime and the registry, the public IP and
 * place from a web lookup page, and the app version and first-run flag from an ini file. The WMI
 * getters and GetComputerName catch any error and return "unknow", while the web, version and ini
 * getters rethrow. GetIPAddress and GetAddress share the cached page in response: GetIPAddress
 * refetches it on every call, but GetAddress fetches only when nothing is cached, so calling
 * GetIPAddress first lets GetAddress parse the same page.
 */
using System;
using System.Text;
using System.Management;
using Microsoft.Win32;
using System.Net;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;

namespace Excavate
{
    public class Computer
    {
        public string CpuID;
        public string MacAddress;
        public string DiskID;
        public string IpAddress;
        public string SyvoNiaVersion;
        public string SystemVersion;
        public string LoginUserName;
        public string ComputerName;
        public string SystemType;
        public string TotalPhysicalMemory;
        static Computer _instance;

        /// <summary>
        /// Creates the shared object on the first call and returns that same object afterwards.
        /// User builds its own Computer, so it does not share the page cached here.
        /// </summary>
        public static Computer Instance()
        {
            if (_instance == null) 
            {
                _instance = new Computer();
            }

            return _instance;
        }

        public string GetCpuID()
        {
            try
            {

                string cpuInfo = "";
                ManagementClass cimobject = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = cimobject.GetInstances();
                // Each pass overwrites cpuInfo, so with several processors the last one's
                // ProcessorId is returned, and with none the result is the empty string. A null
                // ProcessorId throws inside ToString and gives "unknow".
                foreach (ManagementObject mo in moc)
                {
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                }
                moc = null;
                cimobject = null;
                return cpuInfo;
            }
            catch
            {
                return "unknow";
            }
        }

        public string GetMacAddress()
        {
            try
            {

                string mac = "";
                ManagementClass cimobject = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = cimobject.GetInstances();

                // Takes the first adapter whose IPEnabled is true and stops there; if no adapter
                // is enabled, the result is the empty string.
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"])
                    {
                        mac = mo["MacAddress"].ToString();
                        break;
                    }
                }
                moc = null;
                cimobject = null;
                return mac;
            }
            catch
            {
                return "unknow";
            }
        }      

        /// <summary>
        /// Reads the public IP from the lookup page: the text between the first "[" and the "]" after
        /// it, with non-breaking spaces removed.
        /// </summary>
        public string GetIPAddress()
        {
            try
            {
                if (response == "")
                {
                    response = GetIpCityPage();
                }
                response = GetIpCityPage();
                int start = response.IndexOf("[") + 1;

                // Substring throws when no "]" follows start. That exception is rethrown to the
                // caller.
                string ip = response.Substring(start, response.IndexOf("]", start) - start);
                return ip.Replace("]", "").Replace("\u00A0", "");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetAddress()
        {
            try
            {
                if (response == "")
                {
                    response = GetIpCityPage();
                }

                // The place runs from after the last "来自：" to "</center>".
                int end = response.IndexOf("</center>");
                // The marker is three characters long, so adding 3 puts start just after it; if
                // the marker is missing, LastIndexOf gives -1 and start becomes 2. Example: with
                // the marker at 10 and "</center>" at 20, the characters 13 through 19 are
                // returned.
                int start = response.LastIndexOf("来自：") + 3;

                // A negative length, as when "</center>" is missing or comes before start, makes
                // Substring throw, and the exception reaches the caller.
                return response.Substring(start, end - start);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Page text shared by GetIPAddress and GetAddress; the empty string means nothing has been
        /// fetched yet.
        /// </summary>
        private string response = "";

        /// <summary>
        /// Posts to the lookup page (the setting Excavate_Computer_IpCity), follows the location.href redirect found in the reply, and
        /// returns the second reply. If no redirect matches, the second post goes to an empty
        /// address and throws.
        /// </summary>
        private string GetIpCityPage()
        {
            using (WebClient w = new WebClient())
            {
                // Both replies are decoded with the system's default ANSI code page, so GetAddress
                // finds its Chinese marker only when the page decodes correctly under that code
                // page.
                w.Encoding = Encoding.Default;
                string s = w.UploadString(Properties.Settings.Default.Excavate_Computer_IpCity, "");
                // The capture is greedy and runs to the last quote on that line, and the unescaped
                // dot matches any character.
                Match m = Regex.Match(s, @"location.href=""(.*)""");
                s = w.UploadString(m.Groups[1].Value, "");

                return s;
            }
        }
        
        public string GetDiskID()
        {
            try
            {

                string model = "";
                ManagementClass cimobject = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection moc = cimobject.GetInstances();
                // Keeps the Model of the last drive listed. The string cast does not throw on
                // null, so a null Model on that drive returns null rather than "unknow".
                foreach (ManagementObject mo in moc)
                {
                    model = (string)mo.Properties["Model"].Value;
                }
                moc = null;
                cimobject = null;
                return model;
            }
            catch
            {
                return "unknow";
            }
        }
        
        public string GetUserName()
        {
            try
            {

                string userName = "";
                ManagementClass cimobject = new ManagementClass("Win32_ComputerSystem");
                ManagementObjectCollection moc = cimobject.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    userName = mo["UserName"].ToString();
                }
                moc = null;
                cimobject = null;
                return userName;
            }
            catch
            {
                return "unknow";
            }
        }

        public string GetSystemType()
        {
            try
            {

                string systemType = "";
                ManagementClass cimobject = new ManagementClass("Win32_ComputerSystem");
                ManagementObjectCollection moc = cimobject.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    systemType = mo["SystemType"].ToString();
                }
                moc = null;
                cimobject = null;
                return systemType;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// Maps the OS major/minor version to a name. Major 6 with minors other than 1 or 2 gives
        /// the Chinese "unknown" text, and any other major gives "" without setting SystemVersion.
        /// </summary>
        public string GetSystemVersion()
        {
            try
            {
                //操作系统版本
                Version version = Environment.OSVersion.Version;
                // Example: version 6.1 gives "Windows 7", 6.3 gives the unknown text, and 10.0
                // falls to default.
                switch (version.Major)
                {
                    case 5:
                        SystemVersion = "Windows XP";
                        return SystemVersion;
                    case 6:
                        if (version.Minor == 1)
                        {
                            SystemVersion = "Windows 7";
                            return SystemVersion;
                        }
                        else if (version.Minor == 2)
                        {
                            SystemVersion = "Windows 8";
                            return SystemVersion;
                        }
                        else
                        {
                            SystemVersion = "未知";
                            return SystemVersion;
                        }
                    default:
                        return "";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetIeVersion()
        {
            try
            {
                //ie版本                                                 
                string iever = null;
                // If the key is missing, key is null and the call below throws
                // NullReferenceException, which is rethrown; a missing Version value throws the
                // same way.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer"))
                {
                    iever = key.GetValue("Version").ToString();
                }

                string[] ieverarray = iever.Split('.');

                // Keeps the first two dot-separated parts, so "9.11.9600.16428" gives "9.11"; a
                // value without a dot makes the index 1 access throw.
                return ieverarray[0] + "." + ieverarray[1];
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetTotalPhysicalMemory()
        {
            try
            {

                string mem = "";
                ManagementClass cimobject = new ManagementClass("Win32_ComputerSystem");
                ManagementObjectCollection moc = cimobject.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // WMI reports TotalPhysicalMemory in bytes, so this is a byte count such as
                    // "8589934592", taken from the last instance.
                    mem = mo["TotalPhysicalMemory"].ToString();
                }
                moc = null;
                cimobject = null;
                return mem;
            }
            catch
            {
                return "unknow";
            }
        }

        public bool IsFirstRun()
        {
            try
            {
                // Convert.ToBoolean accepts "true" or "false" in any case, ignoring surrounding
                // white space; any other text throws FormatException, which is rethrown.
                return Convert.ToBoolean(IniFile.IniReadValue("Configure", "TheFirstRun", "Conf\\Configure.ini"));
            }
            catch (Exception)
            {
                throw;
            }            
        }

        public void ClearFirstRun()
        {
            try
            {
                // Writing "false" makes later IsFirstRun calls return false, and that is what
                // stops User repeating its install report.
                IniFile.IniWriteValue("Configure", "TheFirstRun","false","Conf\\Configure.ini");
            }
            catch (Exception)
            {
                throw;
            }        
        }



        public string GetComputerName()
        {
            try
            {
                // GetEnvironmentVariable returns null rather than throwing when the variable is
                // unset, so that case yields null, not "unknow".
                return Environment.GetEnvironmentVariable("ComputerName");
            }
            catch
            {
                return "unknow";
            }
        }

        public string GetSyvoNiaVersion()
        {
            try
            {
                return IniFile.IniReadValue("Configure", "Version", "Conf\\Configure.ini");
            }
            catch (Exception)
            {
                throw;
            }   
        }
    }
}
