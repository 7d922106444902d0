/*
 * Pops up a list of recently closed pages under a given point. Each row reopens its page in a new
 * tab and drops it from the caller's list. The single window is created on first show and kept in
 * a static field. Each show rebuilds the rows from the list passed in and keeps that list in
 * HistoryList, so the clear bar empties the same list later. Losing focus hides the pop-up rather
 * than closing it, so it can be shown again.
 */
using System;
using System.Windows;
using SkinBlueGreen.Controls;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;

namespace SkinBlueGreen.DraviRix
{
    /// <summary>
    /// 最近关闭的网页列表：单击一项重新打开并从列表移除
    /// </summary>
    public partial class Webundo : Window
    {
        static Webundo webundo;
        static dynamic HistoryList;
        public Webundo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// webundolist is the main window's list of closed tabs (WebLogo, WebTitle, WebUrl); the
        /// last closed is shown first.
        /// </summary>
        public static void WebundoShow(int top, int left, dynamic webundolist)
        {
            if (webundo == null)
                webundo = new Webundo();
            // Caps the height at the work area left below top, so a long list stops at the screen
            // bottom instead of running off it.
            webundo.MaxHeight = SystemInformation.WorkingArea.Height - top;
            // Raised 8 pixels when the main window is maximized, 7 otherwise.
            webundo.Top = Register._window.WindowState == System.Windows.WindowState.Maximized ? top - 8 : top - 7;
            // Keeps the pop-up on the primary screen.
            if (webundo.Width + left >= Screen.PrimaryScreen.Bounds.Width)
                webundo.Left = Screen.PrimaryScreen.Bounds.Width - webundo.Width;
            else
                webundo.Left = left;
            webundo.Webundo_ListBox.Items.Clear();
            // Walks from the end so the last closed entry comes first; with three entries, rows
            // are built for indices 2, 1, 0.
            for (int i = webundolist.Count - 1; i >= 0; i--)
            {
                dynamic o = webundolist[i];
                WrapPanel w = new WrapPanel();
                // A fully transparent brush still takes hits, so a click anywhere on the row
                // counts, not only on the icon or text.
                w.Background = new SolidColorBrush(Register.ToColor("#00FFFFFF"));
                w.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                w.VerticalAlignment = VerticalAlignment.Center;
                w.ItemHeight = 25;
                w.Margin = new Thickness(5, 0, 0, 0);
                Image img = new Image();
                // Reuses the closed tab's logo source and falls back to the packaged default when
                // it has none.
                img.Source = o.WebLogo.Source ?? new BitmapImage(new Uri("/SkinBlueGreen;component/Images/WebLogo.png", UriKind.Relative));
                img.Width = 16;
                img.Height = 16;
                img.Margin = new Thickness(0, 0, 5, 0);
                // The entry's index in webundolist, removed on click.
                img.Uid = i.ToString();
                w.Children.Add(img);
                TextBlock t = new TextBlock();
                t.Text = o.WebTitle;
                t.VerticalAlignment = VerticalAlignment.Center;
                t.Margin = new Thickness(2, 0, 0, 0);
                t.Width = 280;
                t.TextTrimming = TextTrimming.CharacterEllipsis;
                w.ToolTip = t.Text;
                w.Children.Add(t);
                w.Uid = o.WebUrl;
                // The handler captures this row's w and img. It opens the address in a new tab
                // first, then removes the row and the list entry, then hides the pop-up.
                w.MouseLeftButtonUp += (sender, e1) =>
                {
                    Register._window.TagAdd(w.Uid);
                    webundo.Webundo_ListBox.Items.Remove(w);
                    webundolist.RemoveAt(Convert.ToInt32(img.Uid));
                    webundo.Hide();
                };
                webundo.Webundo_ListBox.Items.Add(w);
            }
            webundo.Webundo_ListBox.Focus();
            // 25 a row plus 40 for the clear bar.
            webundo.Height = webundolist.Count * 25 + 40;
            webundo.Show();
            HistoryList = webundolist;
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            webundo.Hide();
        }

        /// <summary>
        /// Empties both the caller's list and the shown rows, and shrinks the window to just the
        /// clear bar.
        /// </summary>
        private void ClearList_Bor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            HistoryList.Clear();
            webundo.Webundo_ListBox.Items.Clear();
            webundo.Height = 40;
        }

        /// <summary>
        /// Border hover effect: entering applies the shared effect, leaving removes it.
        /// </summary>
        private void Bor_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Register.SetEffect(sender as Border);
        }

        private void Bor_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as Border).Effect = null;
        }
    }
}
