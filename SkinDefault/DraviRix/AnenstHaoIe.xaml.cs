/*
 * Shows an About window with three values: the installed Internet Explorer version, the app's
 * configured version, and the IE rendering mode set in the registry for WebHaoie.exe. The
 * constructor reads all three once. The static show and hide methods share one cached instance.
 * Hiding the window, or the window losing focus, clears that instance, so the next show builds a
 * new window and reads the values again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using SkinDefault.Controls;
using Microsoft.Win32;

namespace SkinDefault.DraviRix
{
    /// <summary>
    ///关于窗口
    /// </summary>
    public partial class AnenstHaoIe : Window
    {
        /// <summary>
        /// Cache shared by the static methods and the Deactivated handler; null means no window is
        /// currently shown.
        /// </summary>
        private static AnenstHaoIe anenstHaoie;
        public AnenstHaoIe()
        {
            this.InitializeComponent();
            // The WinForms control is created only to read the installed IE version and is
            // disposed at once; the default branch below depends on that dotted version string.
            using (System.Windows.Forms.WebBrowser wb = new System.Windows.Forms.WebBrowser())
                IeVersion.Text = wb.Version.ToString();

            HaoIeVersion.Text = Register.conf.Version;

            // Opened read-only, which a non-administrator may do; null when the key is missing.
            RegistryKey emulationKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION");

            // Falls back to "6000" when the key or the exe's value is missing. That matches no
            // case, so the default branch reports a mode based on the installed IE version.
            string emulationMode = "6000";
            string ieMajorVersion;
            if (emulationKey != null && emulationKey.GetValue("WebHaoie.exe") != null)
            {
                emulationMode = emulationKey.GetValue("WebHaoie.exe").ToString();
            }
            if (emulationKey != null)
                emulationKey.Close();
            switch (emulationMode)
            {
                case "7000":
                    HaoIeofficeVersion.Text = "IE 7内核模式";
                    break;
                // Each pair of registry values in these cases shows the same label.
                case "8000":
                case "8888":
                    HaoIeofficeVersion.Text = "IE 8内核模式";
                    break;
                case "9000":
                case "9999":
                    HaoIeofficeVersion.Text = "IE 9内核模式";
                    break;
                case "10000":
                case "10001":
                    HaoIeofficeVersion.Text = "IE 10内核模式";
                    break;
                case "11000":
                case "11001":
                    HaoIeofficeVersion.Text = "IE 11内核模式";
                    break;
                default:
                    // Takes the text before the first dot, e.g. "6.0.2900" gives "6"; any other
                    // major version, including 8 or 11, is reported as IE 7 mode.
                    ieMajorVersion = IeVersion.Text.Split('.')[0];
                    if (ieMajorVersion == "6")
                    {
                        HaoIeofficeVersion.Text = "IE 6内核模式";
                    }
                    else
                    {
                        HaoIeofficeVersion.Text = "IE 7内核模式";
                    }
                    break;
            }
        }
        public static void AnenstHaoIeShow()
        {
            // Reuses the cached window if one exists, otherwise constructs and caches it.
            if (anenstHaoie == null)
            {
                anenstHaoie = new AnenstHaoIe();
            }
            anenstHaoie.Show();
        }
        public static void AnenstHaoIeHide()
        {
            if (anenstHaoie == null)
            {
                return;
            }
            // Dropping the reference after hiding makes the next AnenstHaoIeShow construct a fresh
            // window instead of reshowing this one.
            anenstHaoie.Hide();
            anenstHaoie = null;


        }
        private void Window_Deactivated(object sender, EventArgs e)
        {
            // Losing focus behaves like AnenstHaoIeHide, closing the window as soon as the user
            // clicks elsewhere.
            anenstHaoie.Hide();
            anenstHaoie = null;
        }



        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which this handler guarantees, and lets
            // the user move the window by its image.
            this.DragMove();
        }

        private void Text_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Passes the clicked TextBlock's text to TagAdd on the window held in
            // Register._window.
            TextBlock t = sender as TextBlock;
            Register._window.TagAdd(t.Text);
        }
    }
}
