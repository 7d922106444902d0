using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SkinBlueGreen.Controls;
using Microsoft.Win32;

namespace SkinBlueGreen.DraviRix
{
    /// <summary>
    /// 关于窗口
    /// </summary>
    public partial class AnenstHaoIe : Window
    {
        private static AnenstHaoIe anenstHaoie;
        public AnenstHaoIe()
        {
            this.InitializeComponent();
            using (System.Windows.Forms.WebBrowser wb = new System.Windows.Forms.WebBrowser())
                IeVersion.Text = wb.Version.ToString();
            HaoIeVersion.Text = Register.conf.Version;

            // The renderer's emulation mode as set in the registry; without a value the installed
            // IE version decides (6 stays IE 6, anything else runs as IE 7). Opened read-only, which
            // a non-administrator may do; null when the key is missing.
            RegistryKey emulationKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION");
            string emulationMode = emulationKey != null && emulationKey.GetValue("WebHaoie.exe") != null ? emulationKey.GetValue("WebHaoie.exe").ToString() : "6000";
            if (emulationKey != null)
                emulationKey.Close();
            switch (emulationMode)
            {
                case "7000":
                case "8000":
                case "9000":
                case "10000":
                    HaoIeofficeVersion.Text = "IE " + emulationMode.Substring(0, emulationMode.Length - 3) + "内核模式";
                    break;
                default:
                    HaoIeofficeVersion.Text = IeVersion.Text.Split('.')[0] == "6" ? "IE 6内核模式" : "IE 7内核模式";
                    break;
            }
        }

        public static void AnenstHaoIeShow()
        {
            if (anenstHaoie == null)
            {
                anenstHaoie = new AnenstHaoIe();
            }
            anenstHaoie.Show();
        }

        /// <summary>
        /// A fresh window is built on the next show, which reads the versions again.
        /// </summary>
        private void Window_Deactivated(object sender, EventArgs e)
        {
            anenstHaoie.Hide();
            anenstHaoie = null;
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Text_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The link's visible text is the address.
            Register._window.TagAdd((sender as TextBlock).Text);
        }
    }
}
