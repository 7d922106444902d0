/*
 * Code-behind for the start page. Its TextBlock tabs show a highlight border under the hovered tab
 * and hide it when the pointer leaves. Releasing the mouse on a tab sets the shared main frame to
 * another page. Unlike Help and Landscaping, this page builds pack URIs that name the
 * SkinBlueGreen assembly directly instead of reading it from Conf\Configure.ini.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SkinBlueGreen.Controls;
namespace SkinBlueGreen.Pages
{
    /// <summary>
    /// Index.xaml 的交互逻辑
    /// </summary>
    public partial class Index : Page
    {
        public Index()
        {
            InitializeComponent();
        }
        private void TB_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock c = sender as TextBlock;
            // The border takes the tab's left margin and a fixed top of 48, so it lines up under
            // whichever tab is hovered.
            this.TitleStyle_Bor.Margin = new Thickness(c.Margin.Left, 48, 0, 0.0);
            TitleStyle_Bor.Visibility = Visibility.Visible;
        }
        private void TB_MouseLeave(object sender, MouseEventArgs e)
        {
            // Hiding the border, rather than moving it back, leaves no tab marked once the pointer
            // is gone.
            TitleStyle_Bor.Visibility = Visibility.Hidden;
        }
        private void TB_ButtonUP(object sender, MouseButtonEventArgs e)
        {
            TextBlock c = sender as TextBlock;
            // Names without a case are ignored, and Beautify_BT leads to Landscaping.xaml.
            switch (c.Name)
            {
                case "Skin_TB":
                    Register.skin.Multifunctional_Frame.Source = new System.Uri("/SkinBlueGreen;component/Pages/SkinSet.xaml", System.UriKind.Relative); break;
                case "SetUp_TB":
                    Register.skin.Multifunctional_Frame.Source = new System.Uri("/SkinBlueGreen;component/Pages/SetUp.xaml", System.UriKind.Relative); break;
                case "Beautify_BT":
                    Register.skin.Multifunctional_Frame.Source = new System.Uri("/SkinBlueGreen;component/Pages/Landscaping.xaml", System.UriKind.Relative); break;
                case "Help_TB":
                    Register.skin.Multifunctional_Frame.Source = new System.Uri("/SkinBlueGreen;component/Pages/Help.xaml", System.UriKind.Relative); break;
            }
        }
        private void Index_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Background opacity comes from the same configuration value that the Help and
            // Landscaping pages use.
            this.Background.Opacity = System.Convert.ToDouble(Register.conf.JunctionCenterHyaline);
        }
    }
}
