using System.Windows;
using System.Windows.Input;
using SkinBlueGreen.Controls;

namespace SkinBlueGreen.DraviRix
{
    /// <summary>
    /// 默认浏览器提示：主程序启动时发现自己不是默认浏览器时打开（Register.OpenDefaultIe）
    /// </summary>
    public partial class DefaultIe : Window
    {
        public DefaultIe()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yes registers the browser as the default, as the settings page's button does.
        /// </summary>
        private void Bor_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (sender == Yes)
            {
                Register.conf.HaoIeReg();
            }
            Close();
        }
    }
}
