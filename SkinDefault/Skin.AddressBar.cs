/*
 * Handles keystrokes in the address box. Enter opens the typed address as a tag, Up and Down step
 * through history suggestions, and other keys open the suggestion list and fill in the rest of a
 * matching address. The urlTextChanged flag ties the two handlers together: TextChanged sets it,
 * and KeyUp shows suggestions and clears it. Where the list appears depends on whether the window
 * is maximized.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Input;
using SkinDefault.DraviRix;
using SkinDefault.Controls;
using System.Windows.Media.Animation;
using System.Data.SqlServerCe;
using System.Web;
using System.Windows.Threading;

namespace SkinDefault
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin : UserControl
    {
        /// <summary>
        /// Set by each edit of the address, so that suggestions open once per edit.
        /// </summary>
        private bool urlTextChanged;

        //地址框输入内容
        private void URL_Text_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                //监听回车键
                case Key.Return:
                    // An id with a second underscore-separated segment of "jiugongge" replaces the
                    // current tag in place; any other id with an underscore always opens a new
                    // tag.
                    if (Register.WebId.Split('_').Length >= 2)
                    {
                        if (Register.WebId.Split('_')[1] == "jiugongge")
                        {
                            // The index is read before the border is removed, so the new tag
                            // receives the old border's position. Unregistering the name lets it
                            // be registered again.
                            int index1 = TagSet_Grid.Children.IndexOf((Border)TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId));
                            TagSet_Grid.Children.Remove((Border)TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId));
                            TagSet_Grid.UnregisterName("TagOuter_Bor" + Register.WebId);
                            Register._window.TagAdd(URL_Text.Text, index1);
                        }
                        else
                        {
                            Register._window.TagAdd(URL_Text.Text);
                        }
                    }
                    else
                    {
                        // With no underscore in the id, the config flag decides whether Enter
                        // opens a new tag or replaces the current one at its old index.
                        if (Register.conf.AddressBarNewTag)
                        {
                            Register._window.TagAdd(URL_Text.Text);
                        }
                        else
                        {
                            int index2 = TagSet_Grid.Children.IndexOf((Border)TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId));
                            TagSet_Grid.Children.Remove((Border)TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId));
                            TagSet_Grid.UnregisterName("TagOuter_Bor" + Register.WebId);
                            Register._window.TagAdd(URL_Text.Text, index2);
                        }
                    }
                    // The suggestion list is hidden once the address has been submitted.
                    History.HistoryHide();
                    break;
                //监听向下键
                case Key.Down:
                    // HistoryKey gives an empty string when there is no entry to move to, and the
                    // box is then left unchanged.
                    var downUrl = History.HistoryKey(e.Key);
                    if (downUrl != "")
                    {
                        URL_Text.Text = downUrl;
                    }
                    break;
                //监听向上键
                case Key.Up:
                    var upUrl = History.HistoryKey(e.Key);
                    if (upUrl != "")
                    {
                        URL_Text.Text = upUrl;
                    }
                    break;
                //监听删除键
                case Key.Back:
                    // Backspace only reopens suggestions. It skips auto-completion, so characters
                    // just deleted are not appended again.
                    if (urlTextChanged)
                    {
                        //判断窗口是缩小还是放大
                        if (Window.GetWindow(WebUrl_Bor).WindowState == WindowState.Maximized)
                        {
                            // When maximized, the list is placed at the bar's height from the top
                            // and at left 0. Otherwise the window's Top and Left are offset by the
                            // resize border thickness minus one.
                            History.HistoryShow(WebUrl_Bor.ActualHeight, 0, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new Point(0, 0)), URL_Text.Text);
                        }
                        else
                        {
                            History.HistoryShow(Window.GetWindow(WebUrl_Bor).Top + WebUrl_Bor.ActualHeight + System.Windows.Forms.SystemInformation.HorizontalResizeBorderThickness - 1, Window.GetWindow(WebUrl_Bor).Left + System.Windows.Forms.SystemInformation.HorizontalResizeBorderThickness - 1, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new Point(0, 0)), URL_Text.Text);
                        }
                        URL_Text.Focus();
                        urlTextChanged = false;
                    }
                    break;
                //监听右键
                case Key.Right:
                // Right arrow has no code of its own and shares this path with every key not
                // handled above.
                default:
                    //只有允许地址栏可编程的时候才允许快进
                    if (urlTextChanged)
                    {
                        string after = "";
                        //判断窗口是缩小还是放大
                        if (Window.GetWindow(WebUrl_Bor).WindowState == WindowState.Maximized)
                        {
                            after = History.HistoryShow(WebUrl_Bor.ActualHeight, 0, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new Point(0, 0)), URL_Text.Text);
                        }
                        else
                        {
                            after = History.HistoryShow(Window.GetWindow(WebUrl_Bor).Top + WebUrl_Bor.ActualHeight + System.Windows.Forms.SystemInformation.HorizontalResizeBorderThickness - 1, Window.GetWindow(WebUrl_Bor).Left + System.Windows.Forms.SystemInformation.HorizontalResizeBorderThickness - 1, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new Point(0, 0)), URL_Text.Text);
                        }
                        URL_Text.Focus();
                        urlTextChanged = false;
                        if (after != "" && after.Length > after.IndexOf(URL_Text.Text) + URL_Text.Text.Length)
                        {
                            after = after.Substring(after.IndexOf(URL_Text.Text) + URL_Text.Text.Length);
                            URL_Text.Text = URL_Text.Text + after;
                            // The appended suffix is selected from index 3 to the end, so the next
                            // typed character replaces it.
                            URL_Text.SelectionStart = URL_Text.Text.LastIndexOf(after);
                            URL_Text.SelectionLength = URL_Text.Text.Length;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// WPF raises this for programmatic edits too, including those made by KeyUp itself.
        /// </summary>
        private void URL_Text_TextChanged(object sender, TextChangedEventArgs e)
        {
            urlTextChanged = true;
        }
    }
}
