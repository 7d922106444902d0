/*
 * Code-behind for a page with a row of TextBlock tabs. Hovering a tab slides a highlight border
 * under it, and releasing the mouse points the shared main frame at another page. On load, the
 * page applies a configured opacity to its background. Each target page is addressed by a pack URI
 * whose assembly part comes from the Skin/SName entry in Conf\Configure.ini, and every click reads
 * that value again. When the pointer leaves a tab, the border returns under Help_TB instead of
 * hiding, so it keeps marking this page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SkinBlueGreen.Controls;
using System.Data.SqlServerCe;
namespace SkinBlueGreen.Pages
{
    /// <summary>
    /// Help.xaml 的交互逻辑
    /// </summary>
    public partial class Help : Page
    {
        public Help()
        {
            InitializeComponent();
        }
        private void TB_MouseEnter(object sender, MouseEventArgs e)
        {
            // The handler relies on being wired only to TextBlock elements, since the cast result
            // is used directly.
            TextBlock c = sender as TextBlock;
            // Only the left margin follows the hovered tab. The top stays at 48, so the border
            // moves along one row.
            this.TitleStyle_Bor.Margin = new Thickness(c.Margin.Left, 48, 0, 0.0);
            TitleStyle_Bor.Visibility = Visibility.Visible;
        }
        private void TB_MouseLeave(object sender, MouseEventArgs e)
        {
            this.TitleStyle_Bor.Margin = new Thickness(Help_TB.Margin.Left, 48, 0, 0.0);
        }
        private void TB_ButtonUP(object sender, MouseButtonEventArgs e)
        {
            TextBlock c = sender as TextBlock;
            // The element's XAML name picks the target. A name with no case does nothing,
            // Beautify_BT opens Landscaping.xaml, and Help_TB reloads this page.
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
        private void Help_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The configured value is converted to a double and set as the background brush's
            // opacity, where 0 is transparent and 1 is opaque.
            this.Background.Opacity = Convert.ToDouble(Register.conf.JunctionCenterHyaline);
        }
    }
}
