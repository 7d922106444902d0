/*
 * Handles the skin's title bar. A double-click either opens a new tab or toggles maximize,
 * depending on the configuration, and a single press lets the user drag the window. TagShift moves
 * the active tab one step through the children of TagSet_Grid, records the new id in
 * Controls.Register.WebId, and then picks a page for Multifunctional_Frame from the id's text
 * after the first underscore. Double-clicking the quick-website thumb switches that bar between a
 * fixed 23-pixel height and automatic height.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;


namespace SkinBlueGreen
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 标题栏双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TagAdd_Wrap_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //判断是否为双击
            if (e.ClickCount == 2)
            {
                // Mode 1 opens a new tab and mode 2 toggles maximize; any other value makes a
                // double-click do nothing.
                int doubleClickMode = System.Convert.ToInt32(Controls.Register.conf.TitlePanelLeftDoubleClick);
                if (doubleClickMode == 1)
                {
                    // NewTag 1 opens the home view, and 2 opens the recommended-card page in a new
                    // tab.
                    switch ((int)Controls.Register.conf.NewTag)
                    {
                        case 1:
                            Controls.Register._window.TagAdd(Controls.Register._window.con.Home);
                            break;
                        case 2:
                            Image webLogo = new Image();
                            webLogo.Source = new BitmapImage(new Uri("Images/WebLogo.png", UriKind.Relative));
                            // The "_jiugongge_" prefix is what TagShift matches to reopen the
                            // recommended-card page.
                            string tagId = "_jiugongge_" + DateTime.Now.Ticks;
                            Controls.Register.RegAddTag(tagId, "新建标签", webLogo);
                            // The current tab's view is collapsed before the frame is shown, so
                            // the frame does not overlap it.
                            Controls.Register._window.CollapsedTag(Controls.Register.WebId);
                            Multifunctional_Frame.Visibility = Visibility.Visible;
                            Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/RecommendedCard.xaml", UriKind.Relative);
                            Controls.Register._window.SetTag("新建标签", tagId, webLogo);//为新添加的蓝图设置标题及ID及Logo
                            break;
                        default:
                            break;
                    }
                }
                else if (doubleClickMode == 2)
                {
                    if (Controls.Register._window.WindowState == System.Windows.WindowState.Maximized)
                    {
                        Controls.Register._window.WindowState = System.Windows.WindowState.Normal;
                        return;
                    }
                    else
                    {
                        Controls.Register._window.WindowState = System.Windows.WindowState.Maximized;
                        return;
                    }
                }
                // Returning here keeps a double-click from also starting a window drag.
                return;
            }
            // A single press releases mouse capture and sends the system a move command, so the
            // window follows the mouse.
            ReleaseCapture();
            SendMessage(new WindowInteropHelper(Controls.Register._window).Handle, WM_SYSCOMMAND, 0xF012, 0);
        }
        /// <summary>
        /// 标题栏标签左右位移
        /// </summary>
        /// <param name="index"></param>
        public void TagShift(int index)
        {
            // With three or fewer children there is nothing to shift.
            if (TagSet_Grid.Children.Count <= 3)
            {
                return;
            }
            if (Controls.Register.conf.EscTagSwitchingTag == 0)
            {
                index += 1;
            }
            else
            {
                index -= 1;
            }
            // A negative index wraps forward by two. For example, index 0 with EscTagSwitchingTag
            // nonzero becomes -1, then 1.
            if (index<0)
            {
                index += 2;
            }
            var border = TagSet_Grid.Children[index] as Border;
            if (border==null)
            {
                // If the child at index is not a Border, the Border two positions earlier is used.
                border = TagSet_Grid.Children[index-2] as Border;//用作于排除背景
            }
            // SetUpTag is called with the old WebId before it is replaced, so it receives both the
            // previous and the new id.
            SetUpTag(Controls.Register.WebId, border.Uid);
            Controls.Register.WebId = border.Uid;
            // Splitting "_jiugongge_123" on '_' gives "", "jiugongge", "123", so element 1 names
            // the page. Ids without an underscore go to TagActive instead.
            if (Controls.Register.WebId.Split('_').Length>=2)
            {
                switch (Controls.Register.WebId.Split('_')[1])
                {
                    case "jiugongge":
                        Controls.Register._window.CollapsedTag(Controls.Register.WebId);
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/RecommendedCard.xaml", UriKind.Relative);
                        break;
                    case "SyvoniaSheZhi":
                        Controls.Register._window.CollapsedTag(Controls.Register.WebId);
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/SetUp.xaml", UriKind.Relative);
                        break;
                    case "PifuSheZzhi":
                        Controls.Register._window.CollapsedTag(Controls.Register.WebId);
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/SkinSet.xaml", UriKind.Relative);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                Controls.Register._window.TagActive(Controls.Register.WebId);//用于呈现此标签指向的视图
            }
        }

        private void QuickWebsite_Thumb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A height of exactly 23 is treated as collapsed, and NaN restores automatic sizing;
            // any other height collapses the bar to 23.
            if (QuickWebsite_Bor.ActualHeight == 23)
            {
                QuickWebsite_Bor.Height = double.NaN;
                return;
            }
            QuickWebsite_Bor.Height = 23;
        }
    }
}
