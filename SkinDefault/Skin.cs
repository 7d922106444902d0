/*
 * Handles mouse input for the skin's title strip and tag bar. A double-click on the strip either
 * opens a new tag or toggles maximize, depending on configuration, and a single press hands the
 * window drag to Windows. Tag selection runs through TagBor_MouseLeftButtonUp, which TagShift also
 * calls to move to a neighbouring tag; ids with a known segment after the first underscore load a
 * built-in page into Multifunctional_Frame. Also toggles the quick-website bar height and sends
 * bookmark clicks out through SkinPublic.SendMessageByProcess.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using SkinDefault.Controls;
using Application = System.Windows.Application;
using Grid = System.Windows.Controls.Grid;
using Label = System.Windows.Controls.Label;
using Thumb = System.Windows.Controls.Primitives.Thumb;
using System.Windows.Media.Animation;

namespace SkinDefault
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin
    {
        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        private const int WM_SYSCOMMAND = 0x0112;
        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, int lpWindowName);
        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);
        /// <summary>
        /// Sequential layout keeps the fields in Win32 RECT order so GetWindowRect can fill them in
        /// place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        private void TagAdd_Wrap_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A second click makes it a double-click action; any other press starts a window drag
            // below.
            if (e.ClickCount == 2)
            {
                // Setting 1 opens a new tag and 2 toggles maximize; other values make the
                // double-click do nothing.
                switch (Convert.ToInt32(Register.conf.TitlePanelLeftDoubleClick))
                {
                    case 1:
                        // NewTag 1 opens the home address in an ordinary tag, 2 opens a start-page
                        // tag; other values add nothing.
                        switch ((int)Register.conf.NewTag)
                        {
                            case 1:
                                Register._window.TagAdd(Register._window.con.Home);
                                break;
                            case 2:
                                var webLogo = new Image { Source = new BitmapImage(new Uri("Images/WebLogo.png", UriKind.Relative)) };
                                // The "_jiugongge_" prefix lets TagShift route this tag back to the
                                // start page when it is cycled to.
                                string tagId = "_jiugongge_" + DateTime.Now.Ticks;
                                Register.RegAddTag(tagId, "新建标签", webLogo);
                                Register._window.CollapsedTag(Register.WebId);
                                Multifunctional_Frame.Visibility = Visibility.Visible;
                                Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/RecommendedCard.xaml", UriKind.Relative);
                                Register._window.SetTag("新建标签", tagId, webLogo);
                                break;
                        }
                        break;
                    case 2:
                        if (Register._window.WindowState== WindowState.Maximized)
                        {
                            Register._window.WindowState = WindowState.Normal;
                        }
                        else
                        {
                            Register._window.WindowState = WindowState.Maximized;
                        }
                        break;
                }
            }
            else
            {
                // Capture is released first so Windows can take over the mouse and move the window
                // while the button stays down.
                ReleaseCapture();
                SendMessage(new System.Windows.Interop.WindowInteropHelper(Register._window).Handle, WM_SYSCOMMAND, 0xF012, 0);
            }
        }

        /// <summary>
        /// Moves forward from index when EscTagSwitchingTag is 0 and backward otherwise, then
        /// selects that child as if it had been clicked.
        /// </summary>
        public void TagShift(int index)
        {
            // With three or fewer children in TagSet_Grid there is nothing to switch to.
            if (TagSet_Grid.Children.Count <= 3) return;
            if (Register.conf.EscTagSwitchingTag == 0)
            {
                index++;
            }
            else
            {
                index--;
            }
            if (index < 0)
            {
                // A step below zero is pushed up by two, so -1 becomes 1.
                index += 2;
            }
            Border br = TagSet_Grid.Children[index] as Border;
            // If the stepped-to child is not a Border, the one two places earlier is used; e.g.
            // index 4 going forward becomes 5, and a non-Border at 5 falls back to 3.
            if (br == null)
            {
                br = TagSet_Grid.Children[index - 2] as Border;
            }
            // The handler never reads its event args, so null is passed.
            TagBor_MouseLeftButtonUp(br, null);
        }

        /// <summary>
        /// Selects the tab whose header (or outer border) is the sender; both carry the tab id in Uid.
        /// </summary>
        internal void TagBor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Border br = sender as Border;
            // SetUpTag gets the previous WebId, so it must run before the id is overwritten.
            SetUpTag(Register.WebId, br.Uid);
            Register.WebId = br.Uid;
            // Splitting "_jiugongge_123" gives "", "jiugongge", "123", so element 1 is the page
            // keyword. Ids with no underscore are activated as ordinary tags; underscored ids with
            // an unknown keyword get no further action.
            if (Register.WebId.Split('_').Length >= 2)
            {
                switch (Register.WebId.Split('_')[1])
                {
                    case "jiugongge":
                        Register._window.CollapsedTag(Register.WebId);
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/RecommendedCard.xaml", UriKind.Relative);
                        break;
                    case "SyvoniaSheZhi":
                        Register._window.CollapsedTag(Register.WebId);
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/SetUp.xaml", UriKind.Relative);
                        break;
                    case "PifuSheZzhi":
                        Register._window.CollapsedTag(Register.WebId);
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/SkinSet.xaml", UriKind.Relative);
                        break;
                }
            }
            else
            {
                Register._window.TagActive(Register.WebId);
            }
        }

        #region 快速网站

        private void QuickWebsite_Thumb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A height of 23 counts as collapsed; NaN restores automatic height so the bar sizes
            // to its content.
            if (QuickWebsite_Bor.ActualHeight == 23)
            {
                QuickWebsite_Bor.Height = double.NaN;
            }
            else
            {
                QuickWebsite_Bor.Height = 23;
            }
        }
        #endregion

        #region 书签栏布局
        private void Grid_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            var grid = sender as Grid;
            // The grid's Uid travels after the "LSJL," prefix in a single comma-separated message.
            SkinPublic.SendMessageByProcess("LSJL," + grid.Uid);
        }
        #endregion

    }
}
