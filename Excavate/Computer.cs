using System;
using System.Text;
using System.Management;
using Microsoft.Win32;
using System.Net;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;

namespace Excavate
{
    /// <summary>
    /// Gathers machine details on demand. Each WMI getter returns "unknow" when the query throws,
    /// so callers always get a string back.
    /// </summary>
    public class Computer
    {
        public string CpuID;
        public string MacAddress;
        public string DiskID;
        public string IpAddress;
        public string SyvoNiaVerser;
        public string SystemVerser;
        public string LoginUserName;
        public string ComputerName;
        public string SystemType;
        public string TotalPhysicalMemory;
        static Computer _instance;

        /// <summary>
        /// Lazily creates one shared instance. There is no locking, so two threads calling this at
        /// the same moment can each build their own.
        /// </summary>
        public static Computer Instance()
        {
            if (_instance == null) 
            {
                _instance = new Computer();
            }

            return _instance;
        }

        /// <summary>
        /// With several processors, the last ProcessorId listed wins. If no processor is listed,
        /// the result is "".
        /// </summary>
        public string GetCpuID()
        {
            try
            {

                string cpuInfo = "";
                ManagementClass cimobject = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = cimobject.GetInstances();
                // Each pass overwrites cpuInfo, so only the final instance's value is kept.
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

        /// <summary>
        /// Returns the MAC of the first adapter with IP enabled, or "" when none has IP enabled.
        /// </summary>
        public string GetMacAddress()
        {
            try
            {

                string ma = "";
                ManagementClass cimobject = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = cimobject.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    // IPEnabled is unboxed straight to bool. If it is missing, the cast throws and
                    // the catch returns "unknow".
                    if ((bool)mo["IPEnabled"])
                    {
                        ma = mo["MacAddress"].ToString();
                        break;
                    }
                }
                moc = null;
                cimobject = null;
                return ma;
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
                    response = getOutMessage();
                }
                response = getOutMessage();
                // If "[" is absent, IndexOf gives -1, so start becomes 0 and the cut begins at the
                // page start.
                int start = response.IndexOf("[") + 1;

                // Substring throws when no "]" follows start. That exception is rethrown to the
                // caller.
                string IPAddre = response.Substring(start, response.IndexOf("]", start) - start);
                string j = IPAddre.Replace("]", "").Replace("\u00A0", "");
                return j;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reuses the cached response when one exists and only fetches the page when the cache is
        /// "".
        /// </summary>
        public string GetAddress()
        {
            try
            {
                if (response == "")
                {
                    response = getOutMessage();
                }

                // The place runs from after the last "来自：" to "</center>".
                int s = response.IndexOf("</center>");
                int end = response.LastIndexOf("来自：") + 3;

                string result = response.Substring(end, s - end);

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Page text cached between GetIPAddress and GetAddress. It starts as "", which means not
        /// fetched yet.
        /// </summary>
        private string response = "";

        /// <summary>
        /// Posts to the lookup page (the setting Excavate_Computer_IpCity), follows the location.href redirect found in the reply, and
        /// returns the second reply. If no redirect matches, the second post goes to an empty
        /// address and throws.
        /// </summary>
        private string getOutMessage()
        {
            using (WebClient w = new WebClient())
            {
                // The pages are decoded with the system ANSI code page, so the text depends on the
                // machine's locale.
                w.Encoding = Encoding.Default;
                string s = w.UploadString(Properties.Settings.Default.Excavate_Computer_IpCity, "");
                Match m = Regex.Match(s, @"location.href=""(.*)""");
                s = w.UploadString(m.Groups[1].Value, "");

                return s;
            }
        }
        
        /// <summary>
        /// Returns the Model of the last disk listed. Despite the name, this is a model string
        /// rather than a serial number.
        /// </summary>
        public string GetDiskID()
        {
            try
            {

                string HDid = "";
                ManagementClass cimobject = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection moc = cimobject.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    HDid = (string)mo.Properties["Model"].Value;
                }
                moc = null;
                cimobject = null;
                return HDid;
            }
            catch
            {
                return "unknow";
            }
        }
        
        /// <summary>
        /// UserName can be null, for example when no one is logged on interactively. Calling
        /// ToString on it then throws, and the catch returns "unknow".
        /// </summary>
        public string GetUserName()
        {
            try
            {

                string st = "";
                ManagementClass cimobject = new ManagementClass("Win32_ComputerSystem");
                ManagementObjectCollection moc = cimobject.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    st = mo["UserName"].ToString();
                }
                moc = null;
                cimobject = null;
                return st;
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

                string st = "";
                ManagementClass cimobject = new ManagementClass("Win32_ComputerSystem");
                ManagementObjectCollection moc = cimobject.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    st = mo["SystemType"].ToString();
                }
                moc = null;
                cimobject = null;
                return st;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// Maps the OS major/minor version to a name. Major 6 with minors other than 1 or 2 gives
        /// the Chinese "unknown" text, and any other major gives "" without setting SystemVerser.
        /// </summary>
        public string GetSystemVerson()
        {
            try
            {
                //操作系统版本
                Version version = Environment.OSVersion.Version;
                switch (version.Major)
                {
                    case 5:
                        SystemVerser = "Windows XP";
                        return SystemVerser;
                    case 6:
                        if (version.Minor == 1)
                        {
                            SystemVerser = "Windows 7";
                            return SystemVerser;
                        }
                        else if (version.Minor == 2)
                        {
                            SystemVerser = "Windows 8";
                            return SystemVerser;
                        }
                        else
                        {
                            SystemVerser = "未知";
                            return SystemVerser;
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

        /// <summary>
        /// Returns only "major.minor" of the registry IE version, so "9.11.9600" becomes "9.11". A
        /// missing key or value throws to the caller.
        /// </summary>
        public string GetIeVersion()
        {
            try
            {
                //ie版本                                                 
                string iever = null;
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer"))
                {
                    iever = key.GetValue("Version").ToString();
                }

                string[] ieverarray = iever.Split('.');

                string result = ieverarray[0] + "." + ieverarray[1];

                return result;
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

        /// <summary>
        /// Reads TheFirstRun from Conf\Configure.ini. Convert.ToBoolean throws on text other than
        /// true or false, and the caller sees that exception.
        /// </summary>
        public bool GetIeFirstStart()
        {
            try
            {
                bool firstrun = Convert.ToBoolean(IniFile.IniReadValue("Configure", "TheFirstRun", "Conf\\Configure.ini"));

                return firstrun;
            }
            catch (Exception)
            {
                throw;
            }            
        }

        /// <summary>
        /// Clears the first-run flag so the install report is not sent again.
        /// </summary>
        public void SetIeFirstStart()
        {
            try
            {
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
                return System.Environment.GetEnvironmentVariable("ComputerName");
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// Reads the Version entry from the ini file, not from the registry.
        /// </summary>
        public string GetIeVerseion()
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
