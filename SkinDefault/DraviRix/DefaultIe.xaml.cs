using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SkinDefault.Controls;

namespace SkinDefault.DraviRix
{
    /// <summary>
    /// 默认浏览器设置窗口: the main window shows it at start-up while this program does not open
    /// http links.
    /// </summary>
    public partial class DefaultIe : Window
    {
        public DefaultIe()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yes makes this program the one that opens http links (the configuration's registration,
        /// as the settings page does); No only closes the prompt.
        /// </summary>
        private void Bor_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            if ((sender as Border).Name == "Yes")
            {
                Register.conf.HaoIeReg();
            }
            Close();
        }
    }
}
