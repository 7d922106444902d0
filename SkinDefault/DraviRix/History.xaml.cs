/*
 * Lists up to ten entries from the History table, newest Num first, in one shared dropdown window,
 * and returns the URL of the first or selected row. HistoryShow positions the window under the
 * caller's box, fills HistoryListBox with one Grid row per entry and returns the first row's URL.
 * When nothing matches, SetHistory adds three fixed rows instead. HistoryKey moves the selection
 * with Up/Down, and HistoryHide hides the window. All of them work on the static histry, so
 * HistoryKey expects HistoryShow or HistoryHide to have created it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SkinDefault;
using SkinDefault.Controls;

namespace SkinDefault.DraviRix
{
    /// <summary>
    /// History.xaml 的交互逻辑
    /// </summary>
    public partial class History : Window
    {
        /// <summary>
        /// The single dropdown instance, created lazily and reused, so each show rebuilds its rows
        /// and position instead of making a new window.
        /// </summary>
        public static History histry;
        public History()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示下拉列表方式
        /// </summary>
        /// <param name="top"></param>距离顶部的值
        /// <param name="left"></param>距离左边的值
        /// <param name="width"></param>下拉的宽度
        /// <param name="point"></param>距离框体的距离
        /// <param name="UrlText"></param>匹配的字体
        public static string HistoryShow(double top, double left, double width, Point point,string UrlText)
        {
            // Returns the first row's URL, or "" when the query finds no rows; the fixed rows are
            // then shown but not returned.
            if (histry == null)
            {
                histry = new History();
            }
            // Adds the box's offset point to the origin, minus a border allowance. That allowance
            // is 4 when the OS major version is 5, otherwise 8 if the main window is maximized and
            // 7 if not. Example: top 100, left 200, point (50, 30), maximized gives Top 122 and
            // Left 200 - 10 + 50 - 8 = 232.
            if (Environment.OSVersion.Version.Major == 5)
            {
                histry.Top = top + point.Y - 4;
                histry.Left = left - 10 + point.X - 4;
            }
            else
            {
                if (Register._window.WindowState == WindowState.Maximized)
                {
                    histry.Top = top + point.Y - 8;
                    histry.Left = left - 10 + point.X - 8;
                }
                else
                {
                    histry.Top = top + point.Y - 7;
                    histry.Left = left - 10 + point.X - 7;
                }
            }
            // With Left shifted 10 to the left, the extra 20 pixels make the list overhang the box
            // by 10 on each side.
            histry.Width = width + 20;
            // Clearing here also serves SetHistory, which only adds rows.
            histry.HistoryListBox.Items.Clear();
            histry.Topmost = true;
            DataTable dt;
            // Empty text lists the ten newest entries. Any other text matches a Url containing it,
            // with single quotes doubled for the SQL literal. A null text becomes '%%' and matches
            // every non-null Url.
            if (UrlText == "")
                dt = CyreZa.Controls.SyvoniaData.hData.GetTable("SELECT top 10  History.*  FROM    History ORDER BY Num DESC");
            else
                dt = CyreZa.Controls.SyvoniaData.hData.GetTable("SELECT top 10  *  FROM    History where Url like '%" + (UrlText ?? "").Replace("'", "''") + "%' ORDER BY Num DESC");

            if (histry.Visibility == Visibility.Hidden || histry.Visibility == Visibility.Collapsed)
            {
                histry.Show();
            }
            if (dt.Rows.Count != 0)
            {

                // Rows are 25 high plus 45 for the rest of the window, so ten rows give 295.
                histry.Height = 25 * dt.Rows.Count + 45;
                foreach (DataRow item in dt.Rows)
                {
                    Grid clientGrid = new Grid();
                    clientGrid.Height = 25;
                    clientGrid.Width = histry.ActualWidth;
                    // Uid holds the URL that the return value, HistoryKey and the click handler
                    // read.
                    clientGrid.Uid = item["Url"].ToString();
                    clientGrid.ToolTip = item["Title"].ToString();
                    // Replaces the current tab. The index of the border named TagOuter_Bor plus
                    // WebId must be read before it is removed, or IndexOf would give -1. Its name
                    // is unregistered so it can be registered again, and TagAdd opens this URL at
                    // the same index.
                    clientGrid.MouseLeftButtonUp += (a, c) =>
                    {
                        int tagIndex = Register.skin.TagSet_Grid.Children.IndexOf(Register.skin.TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId) as Border);
                        Register.skin.TagSet_Grid.Children.Remove(Register.skin.TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId) as Border);
                        Register.skin.TagSet_Grid.UnregisterName("TagOuter_Bor" + Register.WebId);
                        Register._window.TagAdd(clientGrid.Uid, tagIndex);
                        HistoryHide();
                    };
                    // "#00000000" gives alpha 0. A transparent brush, unlike no brush, still lets
                    // clicks on empty parts of the row reach the Grid.
                    clientGrid.Background = new SolidColorBrush(ToColor("#00000000"));

                    Image logo = new Image();
                    logo.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    logo.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    // A null from ByteArrayToBitmapImage leaves the icon blank, while DBNull or
                    // any non-byte[] value uses the default WebLogo image.
                    if(item["Logo"] is byte[])
                      logo.Source = ByteArrayToBitmapImage((item["Logo"] as byte[]));
                    else
                      logo.Source = new BitmapImage(new Uri("../Images/WebLogo.png", UriKind.RelativeOrAbsolute));
                    logo.Width = 17;
                    logo.Height = 17;
                    clientGrid.Children.Add(logo);

                    TextBlock clientText = new TextBlock();
                    clientText.Margin = new Thickness(27, 0, 0, 0);
                    clientText.Width = 300;
                    clientText.Text = item["Title"].ToString();
                    clientText.FontSize = 13;
                    clientText.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    clientText.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    clientGrid.Children.Add(clientText);

                    TextBlock clientTextUrl = new TextBlock();
                    clientTextUrl.Margin = new Thickness(350, 0, 0, 0);
                    clientTextUrl.Text = item["Url"].ToString();
                    clientTextUrl.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    clientTextUrl.FontSize = 13;
                    clientTextUrl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    clientTextUrl.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Green);
                    clientGrid.Children.Add(clientTextUrl);
                    histry.HistoryListBox.Items.Add(clientGrid);
                }
                // Selecting row 0 makes it the returned choice, and the first Down from HistoryKey
                // moves to row 1.
                histry.HistoryListBox.SelectedIndex = 0;
                var d = histry.HistoryListBox.SelectedItems[0] as Grid;
                if (d != null)
                {
                    return d.Uid;
                }
            }
            else
            {
                SetHistory();
            }
            return "";
        }

        private static void SetHistory()
        {
            // Each entry is "url,title" split on the comma: items[0] feeds Uid and the green text,
            // and items[1] the title and tooltip. Three entries give a height of 25 * 3 + 45 =
            // 120.
            string[] his=new string[3];
            his[0] = "http://www.baidu.com,百度知道";
            his[1] = "http://www.google.com.hk/,google";
            his[2] = "http://www.sogou.com/,搜狗搜索";
            histry.Height = 25 * his.Length + 45;
            for (int i = 0; i < his.Length; i++)
            {
                string[] items = his[i].Split(',');
                Grid clientGrid = new Grid();
                clientGrid.Height = 25;
                clientGrid.Width = histry.ActualWidth;
                clientGrid.Uid = items[0];
                clientGrid.ToolTip = items[1];
                clientGrid.MouseLeftButtonUp += (a, c) =>
                {
                    int tagIndex = Register.skin.TagSet_Grid.Children.IndexOf(Register.skin.TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId) as Border);
                    Register.skin.TagSet_Grid.Children.Remove(Register.skin.TagSet_Grid.FindName("TagOuter_Bor" + Register.WebId) as Border);
                    Register.skin.TagSet_Grid.UnregisterName("TagOuter_Bor" + Register.WebId);
                    // Opens the text currently in the skin's URL_Text box in place of the current
                    // tab.
                    Register._window.TagAdd(Register.skin.URL_Text.Text, tagIndex);
                    HistoryHide();
                };
                clientGrid.Background = new SolidColorBrush(ToColor("#00000000"));
                Image logo = new Image();
                logo.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                logo.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                logo.Source= new BitmapImage(new Uri("../Images/WebLogo.png", UriKind.RelativeOrAbsolute));
                logo.Width = 17;
                logo.Height = 17;
                clientGrid.Children.Add(logo);

                TextBlock clientText = new TextBlock();
                clientText.Margin = new Thickness(27, 0, 0, 0);
                clientText.Width = 300;
                clientText.Text = items[1];
                clientText.FontSize = 13;
                clientText.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                clientText.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                clientGrid.Children.Add(clientText);

                TextBlock clientTextUrl = new TextBlock();
                clientTextUrl.Margin = new Thickness(350, 0, 0, 0);
                clientTextUrl.Text = items[0];
                clientTextUrl.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                clientTextUrl.FontSize = 13;
                clientTextUrl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                clientTextUrl.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Green);
                clientGrid.Children.Add(clientTextUrl);
                histry.HistoryListBox.Items.Add(clientGrid);
            }
        }

        public static BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            // A decode failure, or a null array rejected by MemoryStream, is caught and yields
            // null, so callers must accept a null image.
            BitmapImage bmp = null;
            try
            {
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.StreamSource = new MemoryStream(byteArray);
                bmp.EndInit();
            }
            catch
            {
                bmp = null;
            }
            return bmp;
        }

        public static string HistoryKey(Key k)
        {
            // Down wraps from the last row to 0, and Up wraps from row 0 or no selection to the
            // last row. With three rows, Down from 2 gives 0 and Up from 0 gives 2.
            switch (k)
            {
                case Key.Down:
                    if (histry.HistoryListBox.SelectedIndex + 1 <= histry.HistoryListBox.Items.Count - 1)
                        histry.HistoryListBox.SelectedIndex = histry.HistoryListBox.SelectedIndex + 1;
                    else
                        histry.HistoryListBox.SelectedIndex = 0;
                    histry.HistoryListBox.ScrollIntoView(histry.HistoryListBox.SelectedItems[0]);
                    break;
                case Key.Up:
                     if (histry.HistoryListBox.SelectedIndex> 0)
                         histry.HistoryListBox.SelectedIndex = histry.HistoryListBox.SelectedIndex - 1;
                    else
                         histry.HistoryListBox.SelectedIndex = histry.HistoryListBox.Items.Count - 1;
                     histry.HistoryListBox.ScrollIntoView(histry.HistoryListBox.SelectedItems);
                     histry.HistoryListBox.ScrollIntoView(histry.HistoryListBox.SelectedItems[0]);
                    break;
            }
            // Any key other than Up or Down leaves the selection unchanged and just returns its
            // URL, or "" when no row is selected.
            var d = histry.HistoryListBox.SelectedItem as Grid;
            if (d != null)
            {
                return d.Uid;
            }
            return "";
        }

        public static System.Windows.Media.Color ToColor(string colorName)
        {

            try
            {
                // Removes every '#', reads the rest as one hex int and takes A, R, G, B from its
                // bytes, high to low: "#80FF0000" gives A 128, R 255, G 0, B 0. Six digits leave
                // the top byte, and so alpha, at 0.
                if (colorName.StartsWith("#"))
                {
                    colorName = colorName.Replace("#", string.Empty);
                }

                int v = int.Parse(colorName, System.Globalization.NumberStyles.HexNumber);

                return new System.Windows.Media.Color()
                {
                    A = System.Convert.ToByte((v >> 24) & 255),
                    R = System.Convert.ToByte((v >> 16) & 255),
                    G = System.Convert.ToByte((v >> 8) & 255),
                    B = System.Convert.ToByte((v >> 0) & 255)
                };
            }
            catch (Exception ex)
            {
                // Unparseable text shows the exception message and yields the all-zero default
                // Color.
                System.Windows.MessageBox.Show(ex.Message);
                return default(System.Windows.Media.Color);
            }
        }
        public static void HistoryHide()
        {
            // Creating a window when none exists keeps Hide off null and leaves histry ready for
            // HistoryKey.
            if (histry == null)
            {
                histry = new History();
            }
            histry.Hide();
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
        }
    }
}
