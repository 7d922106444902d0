/*
 * Code-behind for the help page's tab row, where every tab TextBlock shares the same hover and
 * click handlers. Hovering slides the TitleStyle_Bor indicator under that tab, and leaving sends
 * it back under Help_TB to mark this page. Releasing the mouse on a tab loads its page into the
 * shared Register.skin.Multifunctional_Frame.
 */
using SkinDefault.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SkinDefault.Pages
{
    /// <summary>
    /// Help.xaml 的交互逻辑
    /// </summary>
    public partial class Help : Page
    {
        public Help()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 鼠标移动动画
        /// </summary>
        private void TB_MouseEnter(object sender, MouseEventArgs e)
        {
            // The sender must be a TextBlock, or the cast gives null and reading Margin throws;
            // only its left offset is used, and the top is fixed at 48.
            var tb = sender as TextBlock;
            Thickness a = tb.Margin;
            TitleStyle_Bor.Margin = new Thickness(a.Left, 48, 0, 0);
            TitleStyle_Bor.Visibility = Visibility.Visible;
        }
        private void TB_MouseLeave(object sender, MouseEventArgs e)
        {
            // Unlike Index, the indicator stays visible and snaps back under the Help tab.
            Thickness a = Help_TB.Margin;
            TitleStyle_Bor.Margin = new Thickness(a.Left, 48, 0, 0);
        }

        /// <summary>
        /// 点击响应
        /// </summary>
        private void TB_ButtonUP(object sender, MouseButtonEventArgs e)
        {
            var tb = sender as TextBlock;
            switch (tb.Name)
            {
                case "Skin_TB":
                    // The assembly name comes from the Skin/SName key of Conf\Configure.ini, so
                    // SName = SkinDefault gives /SkinDefault;component/Pages/SkinSet.xaml; a name
                    // matching no case does nothing.
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SkinSet.xaml", UriKind.Relative);
                    break;
                case "SetUp_TB":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SetUp.xaml", UriKind.Relative);
                    break;
                case "Beautify_BT":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/Landscaping.xaml", UriKind.Relative);
                    break;
                case "Help_TB":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/Help.xaml", UriKind.Relative);
                    break;
            }
        }

        /// <summary>
        /// 透明度设计
        /// </summary>
        private void Help_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The configured value is converted to double and set as the background opacity, where
            // 0 is transparent and 1 is opaque.
            Background.Opacity = Convert.ToDouble(Register.conf.JunctionCenterHyaline);
        }
    }
}
