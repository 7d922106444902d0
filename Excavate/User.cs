/*
 * Reports installs and usage to the statistics web service from background threads, which do not
 * keep the process alive. UserRegisterAdd starts the install report only while the ini first-run
 * flag is true. Installation builds an ID from the CPU ID plus the MAC address and also sends the
 * IP, the base64 place name, the registry channel, and the app and OS versions. It clears the flag
 * only on the reply "1", so a later call tries again after a failure. UserDayRegister and Use send
 * upgrade, normal or quit events under the same ID.
 */
using System;
using System.Text;
using Excavate.StatisticsWebWSDL;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;

namespace Excavate
{
    public class User
    {
        private SyvoniaWSDL service = new SyvoniaWSDL();
        private Computer computer = new Computer();

        public void UserRegisterAdd()
        {
            try
            {

                if (computer.IsFirstRun())
                {
                    ThreadStart start = new ThreadStart(Installation);
                    Thread thread = new Thread(start);
                    thread.IsBackground = true;
                    thread.Start();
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
                  string response = "0";
                  string address = "";
                  // An exception from GetAddress here reaches the outer catch and silently
                  // abandons the whole report. The place is encoded in the system ANSI code page
                  // before base64, so for example the bytes of "AB" become "QUI=".
                  byte[] bytes = Encoding.Default.GetBytes(computer.GetAddress());  
                  try
                  {
                      address = Convert.ToBase64String(bytes);
                  }
                  catch
                  {
                      address = computer.GetAddress();
                  }

                        // The channel is the key's default value, or "1" when the key is absent.
                        // If the key exists but has no default value, ToString throws and the
                        // report is dropped.
                        RegistryKey key = Registry.CurrentUser.OpenSubKey("Syvonia\\Ditch", RegistryKeyPermissionCheck.Default);
                        string channel = "1";
                        if (key != null)
                        {
                            channel = key.GetValue("").ToString();
                            key.Close();
                        }

                        //开始调用添加用户的web服务
                        response = service.intjAdd(computer.GetCpuID()+computer.GetMacAddress(),
                                                 computer.GetIPAddress(),
                                                 channel,
                                                computer.GetSyvoNiaVersion(),
                                                computer.GetSystemVersion(),
                                                address);

                  // Any reply other than "1" leaves the flag true, so a later UserRegisterAdd call
                  // reports again.
                  if(response == "1")
                  {
                      computer.ClearFirstRun();
                  }
                 
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Reports only when exactly one SyvoNia process is running. This stops a second instance
        /// from counting again.
        /// </summary>
        public void UserDayRegister(RegisterType type)
        {
            try
            {
                // If no process has this name, the count is zero and nothing is sent.
                Process[] ps = Process.GetProcessesByName("SyvoNia");

                if (ps.Length == 1)
                {

                    // The type is handed to the thread as its start argument, so a call that
                    // follows quickly cannot overwrite it.
                    ParameterizedThreadStart start = new ParameterizedThreadStart(Use);
                    Thread thread = new Thread(start);
                    thread.IsBackground = true;
                    thread.Start(type);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Sends the event matching type. Quit exits the process afterwards, even if the report
        /// fails.
        /// </summary>
        private void Use(object state)
        {
            // Run has the same value as Normal, so it takes the Normal branch, while Delete
            // matches no case and sends nothing.
            RegisterType type = (RegisterType)state;
            try
            {
                switch (type)
                { 
                    case RegisterType.Update:
                        service.BrowseAdd(computer.GetCpuID() + computer.GetMacAddress(), computer.GetSyvoNiaVersion(),"upgradeNum");
                        break;
                    case RegisterType.Normal:
                        service.BrowseAdd(computer.GetCpuID() + computer.GetMacAddress(), computer.GetSyvoNiaVersion(),null);
                        break;
                    case RegisterType.Quit:
                        service.BrowseAdd(computer.GetCpuID() + computer.GetMacAddress(), computer.GetSyvoNiaVersion(), "exitTime");
                        Environment.Exit(0);
                        break;
                }             
                    
            }
            catch (Exception)
            {
                if (RegisterType.Quit == type)
                {
                    Environment.Exit(0);
                }
            }
        }
    }
}
