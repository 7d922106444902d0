/*
 * Shows one reused popup window that lists web entries (logo, title, URL) from a caller's
 * collection, last item at the top, positioned at a given screen point. WebundoShow rebuilds the
 * rows each time and stores the collection in a static field so the clear handler can empty it as
 * well. Clicking a row passes its URL to Register._window.TagAdd, removes the row from the list
 * box and the collection, and hides the popup; deactivation also hides it.
 */
using System;
using System.Windows;
using SkinDefault.Controls;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;

namespace SkinDefault.DraviRix
{
    /// <summary>
    /// webundo.xaml 的交互逻辑
    /// </summary>
    public partial class Webundo : Window
    {
        /// <summary>
        /// The single shared instance, created on the first WebundoShow and only hidden afterwards,
        /// never closed here.
        /// </summary>
        static Webundo webundo;
        /// <summary>
        /// The collection last passed to WebundoShow, which ClearList_Bor_MouseLeftButtonUp calls
        /// Clear on.
        /// </summary>
        static dynamic HistoryList;
        public Webundo()
        {
            InitializeComponent();
        }
        public static void WebundoShow(int top, int left, dynamic webundolist)
        {
            if (webundo == null)
                webundo = new Webundo();
            // Caps the height so the popup stops at the bottom of the working area below top.
            webundo.MaxHeight = SystemInformation.WorkingArea.Height - top;
            if (Register._window.WindowState == System.Windows.WindowState.Maximized)
                webundo.Top = top - 8;
            else
                webundo.Top = top - 7;
            // Keeps the right edge on the primary screen, e.g. width 300 and left 1700 on a
            // 1920-wide screen gives Left 1620.
            if (webundo.Width + left >= Screen.PrimaryScreen.Bounds.Width)
                webundo.Left = Screen.PrimaryScreen.Bounds.Width - webundo.Width;
            else
                webundo.Left = left;
            webundo.Height = 40;
            webundo.Webundo_ListBox.Items.Clear();
            // Walks from the last index down, so the collection's last item becomes the first row.
            for (int i = webundolist.Count - 1; i >= 0; i--)
            {
                dynamic o = webundolist[i];
                WrapPanel w = new WrapPanel();
                w.Background = new SolidColorBrush(Register.ToColor("#00FFFFFF"));
                w.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                w.VerticalAlignment = VerticalAlignment.Center;
                w.ItemHeight = 25;
                w.Margin = new Thickness(5, 0, 0, 0);
                Image img = new Image();
                if (o.WebLogo.Source != null)
                {
                    img.Source = o.WebLogo.Source;
                }
                else
                {
                    img.Source = new BitmapImage(new Uri("/SkinDefault;component/Images/WebLogo.png", UriKind.Relative));
                }
                img.Width = 16;
                img.Height = 16;
                img.Margin = new Thickness(0,0,5,0);
                // The collection index is kept here so the click handler can RemoveAt that
                // position.
                img.Uid = i.ToString();
                img.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                img.VerticalAlignment = VerticalAlignment.Center;
                w.Children.Add(img);
                TextBlock t = new TextBlock();
                t.Text = o.WebTitle;
                t.VerticalAlignment = VerticalAlignment.Center;
                t.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                t.Margin = new System.Windows.Thickness(2,0,0,0);
                t.Width = 280;
                t.TextTrimming = TextTrimming.CharacterEllipsis;
                w.ToolTip = t.Text;
                w.Children.Add(t);
                // The row's Uid carries the URL that the click handler hands to TagAdd.
                w.Uid = o.WebUrl;
                w.MouseLeftButtonUp += (sender, e1) =>
                {
                    Register._window.TagAdd(w.Uid);
                    webundo.Webundo_ListBox.Items.Remove(w);
                    webundolist.RemoveAt(Convert.ToInt32(img.Uid));
                    webundo.Hide();
                };
                webundo.Webundo_ListBox.Items.Add(w);
                w.UpdateLayout();
            }
            webundo.Webundo_ListBox.Focus();
            // Each row is 25 high plus 40 for the rest of the window, e.g. 4 entries give 140,
            // still limited by MaxHeight.
            webundo.Height = webundolist.Count * 25 + 40;
            webundo.Show();
            webundo.UpdateLayout();
            HistoryList = webundolist;
        }
        private void Window_Deactivated(object sender, EventArgs e)
        {
            webundo.Hide();
        }
        private void ClearList_Bor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Empties both the stored collection and the rows, then shrinks to the empty height of
            // 40.
            HistoryList.Clear();
            webundo.Webundo_ListBox.Items.Clear();
            webundo.Height = 40;
        }
        private void Bor_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hover effect on the border, removed again on mouse leave.
            Register.SetEffect(sender as Border);
        }
        private void Bor_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as Border).Effect = null;
        }
    }
}
