/*
 * Code-behind for the index page's tab row, whose TextBlocks share the same hover and click
 * handlers. Hovering shows the TitleStyle_Bor indicator under the hovered tab, and leaving hides
 * it, so no tab stays marked. Releasing the mouse loads the chosen page into the shared
 * Register.skin.Multifunctional_Frame.
 */
using SkinDefault.Controls;
using SkinDefault.Pages;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SkinDefault.Pages
{
    /// <summary>
    /// Index.xaml 的交互逻辑
    /// </summary>
    public partial class Index : Page
    {
        public Index()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        private void TB_MouseEnter(object sender, MouseEventArgs e)
        {
            var tb = sender as TextBlock;
            // The sender must be a TextBlock; the indicator copies its left margin and sits at a
            // fixed top of 48.
            Thickness a = tb.Margin;
            TitleStyle_Bor.Margin = new Thickness(a.Left, 48, 0, 0);
            TitleStyle_Bor.Visibility = Visibility.Visible;
        }
        private void TB_MouseLeave(object sender, MouseEventArgs e)
        {
            // Collapsed also removes the indicator from layout, unlike Hidden.
            TitleStyle_Bor.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 点击
        /// </summary>
        private void TB_ButtonUP(object sender, MouseButtonEventArgs e)
        {
            var tb = sender as TextBlock;
            // These URIs name the SkinDefault assembly directly, whereas the other pages read the
            // assembly name from Conf\Configure.ini; a name matching no case changes nothing.
            switch (tb.Name) {
                case "Skin_TB":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/SkinSet.xaml", UriKind.Relative);
                    break;
                case "SetUp_TB":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/SetUp.xaml", UriKind.Relative);
                    break;
                case "Beautify_BT":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/Landscaping.xaml", UriKind.Relative);
                    break;
                case "Help_TB":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/Help.xaml", UriKind.Relative);
                    break;
            }
        }
        /// <summary>
        /// 设置透明度
        /// </summary>
        private void Index_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Throws if the configured value cannot be converted to a double.
            Background.Opacity = Convert.ToDouble(Register.conf.JunctionCenterHyaline);
        }
    }
}
