/*
 * A WPF settings page that drives a highlight bar and navigation for the title text blocks, plus a
 * side index over one long scroll viewer. Hovering a title moves TitleStyle_Bor under it, and
 * releasing the mouse on one loads another page into the shared Multifunctional_Frame of
 * Controls.Register.skin. Clicking an index border scrolls to a fixed offset and marks that border
 * by brush opacity. The wheel handler maps the current offset back onto the same bands, so the
 * offsets 493, 988 and 1358 must stay identical in both handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Windows.Forms;
using SkinDefault.Controls;
using System.Windows.Media.Animation;
using Microsoft.Win32;



namespace SkinDefault.Pages
{
    /// <summary>
    /// SetUp.xaml 的交互逻辑
    /// </summary>
    public partial class SetUp : Page
    {
        bool DownloadSaveAddressBool = false;
        public SetUp()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Puts the bar at the hovered text block's left margin, 48 from the top, and makes it
        /// visible; it expects a TextBlock sender, since the "as" cast gives null otherwise.
        /// </summary>
        private void TB_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TextBlock tb = sender as TextBlock;
            Thickness tk = tb.Margin;
            this.TitleStyle_Bor.Margin = new Thickness(tk.Left, 48, 0, 0);
            this.TitleStyle_Bor.Visibility = Visibility.Visible;
        }


        /// <summary>
        /// On leave the bar returns under SetUp_TB rather than being hidden, so it keeps marking
        /// this page when no title is hovered.
        /// </summary>
        private void TB_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Thickness tk = this.SetUp_TB.Margin;
            this.TitleStyle_Bor.Margin = new Thickness(tk.Left, 48, 0, 0);
        }

        /// <summary>
        /// Navigation is chosen by the element's Name, and a name not listed does nothing.
        /// </summary>
        private void TB_ButtonUP(object sender, MouseButtonEventArgs e)
        {
            TextBlock tb = sender as TextBlock;
            switch (tb.Name)
            {
                case "Skin_TB":
                    // The skin assembly name is read from key SName of section Skin in
                    // Conf\Configure.ini on every click and put into a relative component URI; for
                    // example, SName "SkinDefault" gives
                    // "/SkinDefault;component/Pages/SkinSet.xaml".
                    Controls.Register.skin.Multifunctional_Frame.Source = new Uri("/" + Controls.Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SkinSet.xaml", UriKind.Relative);
                    break;
                case "SetUp_TB":
                    // SetUp_TB loads this same page again in the frame.
                    Controls.Register.skin.Multifunctional_Frame.Source = new Uri("/" + Controls.Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SetUp.xaml", UriKind.Relative);
                    break;
                case "Beautify_BT":
                    // The element named Beautify_BT loads Landscaping.xaml.
                    Controls.Register.skin.Multifunctional_Frame.Source = new Uri("/" + Controls.Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/Landscaping.xaml", UriKind.Relative);
                    break;
                case "Help_TB":
                    Controls.Register.skin.Multifunctional_Frame.Source = new Uri("/" + Controls.Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/Help.xaml", UriKind.Relative);
                    break;
            }

        }

        /// <summary>
        /// Each case scrolls to its section and sets the clicked border's brush opacity to 1 and
        /// the other three to 0, so exactly one index entry looks selected.
        /// </summary>
        private void Bor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Border bor = sender as Border;
            switch (bor.Name)
            {
                case "BasisSetUp_Bor":
                    // These offsets are the lower bounds of the bands tested in
                    // SetUp_SV_MouseWheel; a click on TagSetUp_Bor scrolls to 493, which that
                    // handler also reads as the tag band.
                    SetUp_SV.ScrollToVerticalOffset(0);
                    (this.BasisSetUp_Bor.Background as SolidColorBrush).Opacity = 1;
                    (this.TagSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    (this.SeniorSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    (this.SpecialEfficiency_Bor.Background as SolidColorBrush).Opacity = 0;
                    break;
                case "TagSetUp_Bor":
                    SetUp_SV.ScrollToVerticalOffset(493);
                    (this.TagSetUp_Bor.Background as SolidColorBrush).Opacity = 1;
                    (this.BasisSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    (this.SeniorSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    (this.SpecialEfficiency_Bor.Background as SolidColorBrush).Opacity = 0;
                    break;
                case "SeniorSetUp_Bor":
                    SetUp_SV.ScrollToVerticalOffset(988);
                    (this.SeniorSetUp_Bor.Background as SolidColorBrush).Opacity = 1;
                    (this.BasisSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    (this.TagSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    (this.SpecialEfficiency_Bor.Background as SolidColorBrush).Opacity = 0;
                    break;
                case "SpecialEfficiency_Bor":
                    SetUp_SV.ScrollToVerticalOffset(1358);
                    (this.SpecialEfficiency_Bor.Background as SolidColorBrush).Opacity = 1;
                    (this.BasisSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    (this.TagSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    (this.SeniorSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    break;
            }
        }

        private void SetUp_SV_MouseWheel(object sender, MouseWheelEventArgs e)
        {

            // The offset is read when the wheel event reaches this handler, and the marks are
            // chosen from that value.
            double offset = SetUp_SV.VerticalOffset;

            // Bands are [0,493) basic, [493,988) tag, [988,1358) senior and 1358 or more special
            // effects; for example, an offset of 700 fails the first test, passes the second and
            // marks TagSetUp_Bor. A negative offset matches no branch and leaves the marks
            // unchanged.
            if (offset >= 0 && offset < 493)
            {
                (this.BasisSetUp_Bor.Background as SolidColorBrush).Opacity = 1;
                (this.TagSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                (this.SeniorSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                (this.SpecialEfficiency_Bor.Background as SolidColorBrush).Opacity = 0;
            }
            else
                if (offset >= 493 && offset < 988)
                {
                    (this.TagSetUp_Bor.Background as SolidColorBrush).Opacity = 1;
                    (this.BasisSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    (this.SeniorSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                    (this.SpecialEfficiency_Bor.Background as SolidColorBrush).Opacity = 0;
                }
                else
                    if (offset >= 988 && offset < 1358)
                    {
                        (this.SeniorSetUp_Bor.Background as SolidColorBrush).Opacity = 1;
                        (this.BasisSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                        (this.TagSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                        (this.SpecialEfficiency_Bor.Background as SolidColorBrush).Opacity = 0;
                    }
                    else
                        if (offset >= 1358)
                        {
                            (this.SpecialEfficiency_Bor.Background as SolidColorBrush).Opacity = 1;
                            (this.BasisSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                            (this.TagSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                            (this.SeniorSetUp_Bor.Background as SolidColorBrush).Opacity = 0;
                        }
        }
    }
}
