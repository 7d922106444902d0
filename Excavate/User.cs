using System;
using System.Text;
using Excavate.StatisticsWebWSDL;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;

namespace Excavate
{
    /// <summary>
    /// Reports install and usage events to the statistics web service on background threads.
    /// </summary>
    public class User
    {
        private SyvoniaWSDL UserWSDL = new SyvoniaWSDL();
        private Computer com = new Computer();

        /// <summary>
        /// Starts the install report only while the ini file still marks this as the first run.
        /// </summary>
        public void UserRegisterAdd()
        {
            try
            {

                if (com.GetIeFirstStart())
                {
                    ThreadStart tss = new ThreadStart(Installation);
                    Thread ths = new Thread(tss);
                    // A background thread, so it never keeps the process alive at exit.
                    ths.IsBackground = true;
                    ths.Start();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void Installation()
        {
            try
            {
                  string respo = "0";
                  string address = "";
                  // The location text is encoded with the ANSI code page, then Base64 encoded
                  // before sending.
                  byte[] bytes = Encoding.Default.GetBytes(com.GetAddress());  
                  try
                  {
                      address = Convert.ToBase64String(bytes);
                  }
                  catch
                  {
                      address = com.GetAddress();
                  }

                        RegistryKey key = Registry.CurrentUser.OpenSubKey("Syvonia\\Ditch", RegistryKeyPermissionCheck.Default);
                        string channel = "1";
                        if (key != null)
                        {
                            // The default value of the subkey gives the channel. It stays "1" when
                            // the key is missing.
                            channel = key.GetValue("").ToString();
                            key.Close();
                        }

                        //开始调用添加用户的web服务
                        respo = UserWSDL.intjAdd(com.GetCpuID()+com.GetMacAddress(),
                                                 com.GetIPAddress(),
                                                 channel,
                                                com.GetIeVerseion(),
                                                com.GetSystemVerson(),
                                                address);

                  // The flag is cleared only when the service answers "1", so any failure leads to
                  // a retry on the next start.
                  if(respo == "1")
                  {
                      com.SetIeFirstStart();
                  }
                 
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Reports only when exactly one SyvoNia process is running. This stops a second instance
        /// from counting again.
        /// </summary>
        public void UserDayRegister(RegisterTyep rtype)
        {
            try
            {
                Process[] ps = Process.GetProcessesByName("SyvoNia");

                if (ps.Length == 1)
                {

                    // The type is handed to the thread as its start argument, so a call that
                    // follows quickly cannot overwrite it.
                    ParameterizedThreadStart tss = new ParameterizedThreadStart(Use);
                    Thread ths = new Thread(tss);
                    ths.IsBackground = true;
                    ths.Start(rtype);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Sends the event matching rt. Quit exits the process afterwards, even if the report
        /// fails.
        /// </summary>
        private void Use(object rtype)
        {
            RegisterTyep rt = (RegisterTyep)rtype;
            try
            {
                switch (rt)
                { 
                    case RegisterTyep.Update:
                        UserWSDL.BrowseAdd(com.GetCpuID() + com.GetMacAddress(), com.GetIeVerseion(),"upgradeNum");
                        break;
                    case RegisterTyep.Normal:
                        UserWSDL.BrowseAdd(com.GetCpuID() + com.GetMacAddress(), com.GetIeVerseion(),null);
                        break;
                    case RegisterTyep.Quit:
                        UserWSDL.BrowseAdd(com.GetCpuID() + com.GetMacAddress(), com.GetIeVerseion(), "exitTime");
                        Environment.Exit(0);
                        break;
                }             
                    
            }
            catch (Exception)
            {
                if (RegisterTyep.Quit == rt)
                {
                    Environment.Exit(0);
                }
            }
        }
    }
}
