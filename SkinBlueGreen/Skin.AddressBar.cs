/*
 * Handles the browser skin's tab strip and address bar: right-clicking a tab closes it, and keys
 * in the URL box drive navigation and history suggestions. On Enter, the typed address opens
 * either as a new tab at the end or in place of the current tab, depending on configuration and
 * the shape of Register.WebId. Up and Down step through history entries, and other keys show a
 * suggestion popup under the address bar and complete the text inline. The urlTextChanged flag
 * links KeyUp and TextChanged: TextChanged sets it, and showing the popup clears it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Input;
using System.Windows.Forms;
using SkinBlueGreen.Controls;
using SkinBlueGreen.DraviRix;
using System.Data.SqlServerCe;

namespace SkinBlueGreen
{
    public partial class Skin : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Starts true, so the first key release after loading can show suggestions before any text
        /// has changed.
        /// </summary>
        private bool urlTextChanged = true;

        internal void TagBor_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            #region 右键关闭Tag

            // Right-click closing is active only when the TagClickRight setting is on; otherwise
            // the event is ignored.
            if (Register.conf.TagClickRight)
            {
                // With three or fewer children in TagSet_Grid, nothing is closed.
                if (TagSet_Grid.Children.Count <= 3)
                    return;
                else
                {
                    Border TagBor = sender as Border;
                    // The clicked border's Uid is used to look up the tab's outer border by its
                    // registered name.
                    Border TargetBor = TagSet_Grid.FindName("TagOuter_Bor" + TagBor.Uid) as Border;
                    // When the closed tab is the active one, TagShift runs first, while its index
                    // in TagSet_Grid is still valid.
                    if (TargetBor.Uid == Register.WebId)
                        this.TagShift(TagSet_Grid.Children.IndexOf(TargetBor));
                    // TagZoom and TagClose run after the border is removed. The names are
                    // unregistered afterwards because WPF rejects registering a name that already
                    // exists, so this lets the same Uid be registered again.
                    TagSet_Grid.Children.Remove(TargetBor);
                    TagZoom();
                    Register._window.TagClose(TargetBor.Uid);
                    TagSet_Grid.UnregisterName("TagOuter_Bor" + TargetBor.Uid);
                    TagSet_Grid.UnregisterName("Tag_Bor" + TargetBor.Uid);
                    TagSet_Grid.UnregisterName("TagCentre_Img" + TargetBor.Uid);
                    TagSet_Grid.UnregisterName("TagLeft_Img" + TargetBor.Uid);
                    TagSet_Grid.UnregisterName("TagRight_Img" + TargetBor.Uid);
                    TagSet_Grid.UnregisterName("WebLogo" + TargetBor.Uid);
                    TagSet_Grid.UnregisterName("Tag_Text" + TargetBor.Uid);
                    TagSet_Grid.UnregisterName("Tag_Esc" + TargetBor.Uid);
                }
            }
            #endregion
        }

        #region UI事件

        /// <summary>
        /// 浏览器导航完毕
        /// </summary>
        private void Multifunctional_Frame_LoadCompleted(object sender, NavigationEventArgs e)
        {
        }
        #endregion

        #region 地址栏按键事件

        private void URL_Text_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            int Index;
            switch (e.Key)
            {
                case System.Windows.Input.Key.Enter:
                    // The number of '_'-separated parts of WebId selects the placement. "3" gives
                    // one part; "5_jiugongge" gives two parts, with the second part checked below.
                    switch (Register.WebId.Split(new char[] { '_' }).Length)
                    {
                        case 1:
                            if (Register.conf.AddressBarNewTag)
                                Register._window.TagAdd(URL_Text.Text);//Tag的位置为最后
                            else
                            {
                                // The index is read before removal so TagAdd can place the new tab
                                // in the slot the current tab leaves.
                                Index = TagSet_Grid.Children.IndexOf(TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId) as Border);
                                TagSet_Grid.Children.Remove(TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId) as Border);
                                TagSet_Grid.UnregisterName("TagOuter_Bor" + Register.WebId);
                                Register._window.TagAdd(URL_Text.Text, Index);
                            }
                            break;
                        default:
                            // A second part equal to "jiugongge" means the current tab is replaced
                            // in place; any other suffix appends a new tab.
                            if (Register.WebId.Split(new char[] { '_' })[1] == "jiugongge")//判断TAG的添加位置
                            {
                                Index = TagSet_Grid.Children.IndexOf(TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId) as Border);
                                TagSet_Grid.Children.Remove(TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId) as Border);
                                TagSet_Grid.UnregisterName("TagOuter_Bor" + Register.WebId);
                                Register._window.TagAdd(URL_Text.Text, Index);
                            }
                            else
                                Register._window.TagAdd(URL_Text.Text);//Tag的位置为最后
                            break;
                    }

                    // Any popup left open by typing is hidden once the address is submitted.
                    History.HistoryHide();
                    break;
                case System.Windows.Input.Key.Down:
                    // HistoryKey returns "" when there is no entry to move to, and in that case
                    // the box keeps its text.
                    string downUrl = History.HistoryKey(e.Key);
                    if (downUrl != "")
                        URL_Text.Text = downUrl;
                    break;
                case System.Windows.Input.Key.Up:
                    string upUrl = History.HistoryKey(e.Key);
                    if (upUrl != "")
                        URL_Text.Text = upUrl;
                    break;
                case System.Windows.Input.Key.Back:
                    if (urlTextChanged)
                    {
                        // When maximized, the popup goes just below the bar's height with left 0.
                        // Otherwise it is offset by the window position plus the resize border
                        // minus one: Top 100, bar height 30, border 4 gives 133.
                        if (Window.GetWindow(WebUrl_Bor).WindowState == System.Windows.WindowState.Maximized)
                            History.HistoryShow(WebUrl_Bor.ActualHeight, 0, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new Point(0, 0)), URL_Text.Text);
                        else
                            History.HistoryShow(Window.GetWindow(WebUrl_Bor).Top + WebUrl_Bor.ActualHeight + SystemInformation.HorizontalResizeBorderThickness - 1, Window.GetWindow(WebUrl_Bor).Left + SystemInformation.HorizontalResizeBorderThickness - 1, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new Point(0, 0)), URL_Text.Text);
                        URL_Text.Focus();
                        urlTextChanged = false;
                    }
                    break;
                // Right and every key not matched above share this branch.
                case System.Windows.Input.Key.Right:
                default:
                    // TextChanged sets urlTextChanged back to true, so the suggestion list is shown
                    // at most once per text change, and keys that leave the text unchanged do not
                    // show it again.
                    if (urlTextChanged)
                    {
                        string HistoryResult2 = "";
                        if (Window.GetWindow(WebUrl_Bor).WindowState == System.Windows.WindowState.Maximized)
                            HistoryResult2 = History.HistoryShow(WebUrl_Bor.ActualHeight, 0, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new Point(0, 0)), URL_Text.Text);
                        else
                            HistoryResult2 = History.HistoryShow(Window.GetWindow(WebUrl_Bor).Top + WebUrl_Bor.ActualHeight + SystemInformation.HorizontalResizeBorderThickness - 1, Window.GetWindow(WebUrl_Bor).Left + SystemInformation.HorizontalResizeBorderThickness - 1, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new Point(0, 0)), URL_Text.Text);
                        URL_Text.Focus();
                        urlTextChanged = false;
                        // Inline completion appends the part of the suggestion after the typed
                        // text and selects it. For typed "git" and result "github.com", the suffix
                        // is "hub.com", the text becomes "github.com", and the selection starts at
                        // 3. The selection length is Text.Length but is clamped to the end of the
                        // text, so further typing replaces the completed part.
                        if (HistoryResult2 != "" && HistoryResult2.Length > HistoryResult2.IndexOf(URL_Text.Text) + URL_Text.Text.Length)
                        {
                            HistoryResult2 = HistoryResult2.Substring(HistoryResult2.IndexOf(URL_Text.Text) + URL_Text.Text.Length);
                            // Assigning Text raises TextChanged, which sets urlTextChanged back to
                            // true after it was cleared at the line above.
                            URL_Text.Text = URL_Text.Text + HistoryResult2;
                            URL_Text.SelectionStart = URL_Text.Text.LastIndexOf(HistoryResult2);
                            URL_Text.SelectionLength = URL_Text.Text.Length;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// This handler also runs for text set in code, such as a history pick or an inline
        /// completion, and each such change re-arms the suggestion popup.
        /// </summary>
        private void URL_Text_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            urlTextChanged = true;
        }



        #endregion
    }
}
