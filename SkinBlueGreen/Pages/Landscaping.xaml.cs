/*
 * Code-behind for the Landscaping page, built the same way as Help. Hovering a TextBlock tab moves
 * a highlight border under it, and releasing the mouse navigates the shared main frame. Each
 * target pack URI uses an assembly name read from Skin/SName in Conf\Configure.ini on every click.
 * When the pointer leaves a tab, the border settles back under Beautify_BT, so the tab for this
 * page stays highlighted. On load, the configured opacity is applied to the page background.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SkinBlueGreen.Controls;
namespace SkinBlueGreen.Pages
{
    /// <summary>
    /// Landscaping.xaml 的交互逻辑
    /// </summary>
    public partial class Landscaping : Page
    {
        public Landscaping()
        {
            InitializeComponent();
        }
        private void TB_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock c = sender as TextBlock;
            // The left margin is copied from the hovered tab, and the top is pinned at 48.
            this.TitleStyle_Bor.Margin = new Thickness(c.Margin.Left, 48, 0, 0.0);
            TitleStyle_Bor.Visibility = Visibility.Visible;
        }
        private void TB_MouseLeave(object sender, MouseEventArgs e)
        {
            // The border is repositioned rather than hidden, so it stays visible between hovers.
            this.TitleStyle_Bor.Margin = new Thickness(Beautify_BT.Margin.Left, 48, 0, 0.0);
        }
        private void TB_ButtonUP(object sender, MouseButtonEventArgs e)
        {
            TextBlock c = sender as TextBlock;
            // Each known tab name maps to one page. Beautify_BT reloads this page, and unknown
            // names leave the frame unchanged.
            switch (c.Name)
            {
                case "Skin_TB":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SkinSet.xaml", UriKind.Relative); break;
                case "SetUp_TB":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SetUp.xaml", UriKind.Relative); break;
                case "Beautify_BT":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/Landscaping.xaml", UriKind.Relative); break;
                case "Help_TB":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/Help.xaml", UriKind.Relative); break;
            }
        }
        private void Landscaping_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The configured value is converted to a double before it becomes the background
            // opacity, which ranges from 0 (transparent) to 1 (opaque).
            this.Background.Opacity = Convert.ToDouble(Register.conf.JunctionCenterHyaline);
        }
    }
}
