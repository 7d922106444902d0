using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CyreZa.Controls;
using SkinBlueGreen.Controls;

namespace SkinBlueGreen.DraviRix
{
    /// <summary>
    /// 地址栏下拉的历史记录
    /// </summary>
    public partial class History : Window
    {
        /// <summary>
        /// The one drop-down, created on first use; the main window hides it by this name.
        /// </summary>
        public static History histry;
        public History()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示下拉列表：最多10条访问次数最多的记录，有输入时只列地址含该文本的记录
        /// </summary>
        /// <param name="top">距离顶部的值</param>
        /// <param name="left">距离左边的值</param>
        /// <param name="width">下拉的宽度</param>
        /// <param name="point">地址栏在窗口中的位置</param>
        /// <param name="UrlText">匹配的文本</param>
        /// <returns>第一条记录的地址，没有记录时为空串</returns>
        public static string HistoryShow(double top, double left, double width, Point point, string UrlText)
        {
            if (histry == null)
            {
                histry = new History();
            }
            // The border offset depends on XP (5) or, later, on the main window being maximized.
            int border = Environment.OSVersion.Version.Major == 5 ? 4 : Register._window.WindowState == WindowState.Maximized ? 8 : 7;
            histry.Top = top + point.Y - border;
            histry.Left = left - 10 + point.X - border;
            histry.Width = width + 20;
            histry.HistoryListBox.Items.Clear();
            histry.Topmost = true;
            DataTable dt;
            if (UrlText == "")
                dt = SyvoniaData.hData.GetTable("SELECT top 10  History.*  FROM    History ORDER BY Num DESC");
            else
                dt = SyvoniaData.hData.GetTable("SELECT top 10  *  FROM    History where Url like '%" + (UrlText ?? "").Replace("'", "''") + "%' ORDER BY Num DESC");

            // Shown before the rows are built, since each row takes the laid-out ActualWidth.
            if (histry.Visibility != Visibility.Visible)
            {
                histry.Show();
            }
            if (dt.Rows.Count != 0)
            {
                histry.Height = 25 * dt.Rows.Count + 45;
                foreach (DataRow item in dt.Rows)
                {
                    string url = item["Url"].ToString();
                    ImageSource logo = item["Logo"] is byte[] ? ByteArrayToBitmapImage(item["Logo"] as byte[]) : null;
                    AddRow(url, item["Title"].ToString(), logo, url);
                }
                histry.HistoryListBox.SelectedIndex = 0;
                return (histry.HistoryListBox.SelectedItems[0] as Grid).Uid;
            }
            // Nothing matches: the fixed search sites are listed; they open the typed text.
            string[] searchSites = { "http://www.baidu.com,百度知道", "http://www.google.com.hk/,google", "http://www.sogou.com/,搜狗搜索" };
            histry.Height = 25 * searchSites.Length + 45;
            foreach (string site in searchSites)
            {
                string[] items = site.Split(',');
                AddRow(items[0], items[1], null, null);
            }
            return "";
        }

        /// <summary>
        /// One row: logo, title and address. A click replaces the current tab, at its place, by
        /// target (or, when target is null, by the address bar's text).
        /// </summary>
        private static void AddRow(string url, string title, ImageSource logoSource, string target)
        {
            Grid clientGrid = new Grid();
            clientGrid.Height = 25;
            clientGrid.Width = histry.ActualWidth;
            clientGrid.Uid = url;
            clientGrid.ToolTip = title;
            clientGrid.MouseLeftButtonUp += (a, c) =>
            {
                Grid tags = Register.skin.TagSet_Grid;
                int tagIndex = tags.Children.IndexOf(tags.FindName("TagOuter_Bor" + Register.WebId) as Border);
                tags.Children.Remove(tags.FindName("TagOuter_Bor" + Register.WebId) as Border);
                tags.UnregisterName("TagOuter_Bor" + Register.WebId);
                Register._window.TagAdd(target ?? Register.skin.URL_Text.Text, tagIndex);
                HistoryHide();
            };
            // Transparent but hit-testable, so the whole row takes clicks.
            clientGrid.Background = new SolidColorBrush(Register.ToColor("#00000000"));

            Image logo = new Image();
            logo.HorizontalAlignment = HorizontalAlignment.Left;
            logo.VerticalAlignment = VerticalAlignment.Center;
            logo.Source = logoSource ?? new BitmapImage(new Uri("/SkinBlueGreen;component/Images/WebLogo.png", UriKind.Relative));
            logo.Width = 17;
            logo.Height = 17;
            clientGrid.Children.Add(logo);
            clientGrid.Children.Add(RowText(title, 27, Brushes.Black));
            clientGrid.Children.Add(RowText(url, 350, Brushes.Green));
            histry.HistoryListBox.Items.Add(clientGrid);
        }

        private static TextBlock RowText(string text, double left, Brush foreground)
        {
            TextBlock t = new TextBlock();
            t.Margin = new Thickness(left, 0, 0, 0);
            t.Text = text;
            t.FontSize = 13;
            t.Foreground = foreground;
            t.HorizontalAlignment = HorizontalAlignment.Left;
            t.VerticalAlignment = VerticalAlignment.Center;
            return t;
        }

        /// <summary>
        /// Null when the bytes cannot be decoded.
        /// </summary>
        public static BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            try
            {
                BitmapImage bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.StreamSource = new MemoryStream(byteArray);
                bmp.EndInit();
                return bmp;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Moves the selection with wrap-around and returns the selected row's address.
        /// </summary>
        public static string HistoryKey(Key k)
        {
            ListBox list = histry.HistoryListBox;
            switch (k)
            {
                case Key.Down:
                    list.SelectedIndex = list.SelectedIndex + 1 <= list.Items.Count - 1 ? list.SelectedIndex + 1 : 0;
                    break;
                case Key.Up:
                    list.SelectedIndex = list.SelectedIndex > 0 ? list.SelectedIndex - 1 : list.Items.Count - 1;
                    break;
            }
            list.ScrollIntoView(list.SelectedItems[0]);
            var row = list.SelectedItems[0] as Grid;
            return row != null ? row.Uid : "";
        }

        public static void HistoryHide()
        {
            if (histry == null)
            {
                histry = new History();
            }
            histry.Hide();
        }
    }
}
