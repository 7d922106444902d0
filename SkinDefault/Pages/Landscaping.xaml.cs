/*
 * Code-behind for this page's tab row, where all tab TextBlocks share the hover and click
 * handlers. Hovering moves the TitleStyle_Bor indicator under the hovered tab, and leaving returns
 * it under Beautify_BT so this page's tab stays marked. Releasing the mouse loads the chosen page
 * into the shared Register.skin.Multifunctional_Frame.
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
    /// landscaping.xaml 的交互逻辑
    /// </summary>
    public partial class Landscaping : Page
    {
        public Landscaping()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 鼠标移动动画
        /// </summary>
        private void TB_MouseEnter(object sender, MouseEventArgs e)
        {
            var tb = sender as TextBlock;
            // The indicator keeps the tab's left offset while its top is pinned at 48; a sender
            // that is not a TextBlock makes tb null, and this line throws.
            Thickness a = tb.Margin;
            TitleStyle_Bor.Margin = new Thickness(a.Left, 48, 0, 0);
            TitleStyle_Bor.Visibility = Visibility.Visible;
        }
        private void TB_MouseLeave(object sender, MouseEventArgs e)
        {
            // The indicator is never hidden here; it rests under the Beautify tab.
            Thickness a = Beautify_BT.Margin;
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
                    // Register.IniReadValue is called on each click, and its Skin/SName value
                    // becomes the assembly name in the pack URI, e.g.
                    // /SkinDefault;component/Pages/SkinSet.xaml.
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
        private void Landsaping_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Opacity runs from 0 (transparent) to 1 (opaque) and is taken from the same
            // configured value the other pages use.
            Background.Opacity = Convert.ToDouble(Register.conf.JunctionCenterHyaline);
        }
    }
}
