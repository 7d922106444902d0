/*
 * Rebuilds a WPF WrapPanel as a favourites bar: every source item is wrapped by BarItem, which
 * stores its target (a folder path or an address) in Uid, and then laid out left to right until
 * the bar is nearly full. Items that do not fit are appended to the caller's overflow list, and an
 * arrow that opens that list is shown once. GetFileIcon and GetLinkFileUrl read a .url file's
 * shell icon and its address. SendMessageByProcess passes a string to another process with this
 * executable's name by WM_COPYDATA, or starts that process with the string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CyreZa.Controls;
using SkinBlueGreen.Controls;
using SkinBlueGreen.DraviRix;

namespace SkinBlueGreen
{
    /// <summary>
    /// Builds the favourites bar (folders of the user's Favorites directory, History rows with
    /// Type 2, then the .url files there) and holds the shell and window-message calls it needs.
    /// </summary>
    static class SkinPublic
    {
        /// <summary>
        /// Message id whose lParam carries a CopyDataStruct into another process's window;
        /// SendMessageByProcess sends it.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// With SHGFI_USEFILEATTRIBUTES the shell picks the icon from the extension without opening
        /// the file; GetFileIcon reads a zero return as failure.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public extern static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
        /// <summary>
        /// Frees the icon handle the shell filled in; GetFileIcon calls it once the pixels have
        /// been copied.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// The shell's SHFILEINFO: 260 is MAX_PATH and 80 the type-name length.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SHFILEINFO
        {
            /// <summary>
            /// Filled only when SHGFI_ICON is requested, and the caller then owns the handle.
            /// </summary>
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };
        /// <summary>
        /// GetFileIcon ORs all three together: 0x100 | 0x1 | 0x10 = 0x111 asks for the small icon
        /// chosen by the extension.
        /// </summary>
        private const uint SHGFI_ICON = 0x100, SHGFI_SMALLICON = 0x1, SHGFI_USEFILEATTRIBUTES = 0x10;

        /// <summary>
        /// Returns only after the target window has handled the message, so the string only has to
        /// live for the duration of the call.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref CopyDataStruct lParam);

        /// <summary>
        /// COPYDATASTRUCT layout; lpData is marshalled as a null-terminated ANSI string, so cbData
        /// counts those bytes plus the terminator.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        /// <summary>
        /// 收藏栏加载：放得下的项目进收藏栏，放不下的进overflowFavorites，并在收藏栏末尾放一个展开箭头
        /// </summary>
        /// <param name="wp">收藏栏</param>
        /// <param name="HTD">未使用</param>
        /// <param name="overflowFavorites">放不下的项目</param>
        /// <returns>收藏栏上项目占用的宽度</returns>
        public static double GetFolders(WrapPanel wp, DataTable HTD, List<WrapPanel> overflowFavorites)
        {
            try
            {
                // Running width of the items placed on the bar, each counted with its 10 px left
                // margin; this is also the return value.
                double wpWidth = 0;
                // Set when the arrow is added, so only one arrow appears however many items
                // overflow.
                bool arrow = false;
                string FavoritePath = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
                // Only the bar is cleared; overflowFavorites is only appended to, so a caller
                // rebuilding the bar passes it in empty.
                wp.Children.Clear();
                // Collected first in source order, so the width pass below treats folders, history
                // links and .url links alike.
                List<WrapPanel> items = new List<WrapPanel>();
                foreach (DirectoryInfo folder in new DirectoryInfo(FavoritePath).GetDirectories())
                {
                    // Uid is the folder's full path, which the click handler hands to
                    // FavoritesImg.FavorShow.
                    WrapPanel wrap = BarItem(new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹文件夹.png", UriKind.Relative)), folder.Name, folder.FullName);
                    // A folder opens its links under the bar; a normal window adds its position.
                    wrap.MouseLeftButtonUp += (sender, e) =>
                    {
                        // The item's top-left corner in window coordinates.
                        System.Windows.Point p = wrap.TransformToAncestor(Window.GetWindow(wrap)).Transform(new System.Windows.Point(0, 0));
                        Window window = Window.GetWindow(wrap);
                        // In a normal window the list opens below the skin's grid at screen
                        // coordinates; for example, Top 100, grid height 60, Left 200 and p.X 35
                        // give (160, 235). In any other state, the window coordinates are used as
                        // they are.
                        if (window.WindowState == WindowState.Normal)
                            FavoritesImg.FavorShow((int)(window.Top + Register.skin.grid.Height), (int)(window.Left + p.X), wrap.Uid);
                        else
                            FavoritesImg.FavorShow((int)Register.skin.grid.Height, (int)p.X, wrap.Uid);
                    };
                    items.Add(wrap);
                }
                // Each Type 2 row supplies a title, an address and logo bytes, which
                // History.ByteArrayToBitmapImage turns into the icon.
                foreach (DataRow dr in SyvoniaData.hData.GetTable("SELECT   History.* FROM      History WHERE   (Type = 2)").Rows)
                {
                    items.Add(LinkItem(History.ByteArrayToBitmapImage(dr["Logo"] as byte[]), dr["Title"].ToString(), dr["Url"].ToString()));
                }
                foreach (FileInfo file in new DirectoryInfo(FavoritePath).GetFiles())
                {
                    // Only the exact spellings .url and .URL are taken. The icon comes from the
                    // shell, and the address comes from the file's URL= line.
                    if (file.Extension == ".url" || file.Extension == ".URL")
                        items.Add(LinkItem(GetFileIcon(file.FullName), Path.GetFileNameWithoutExtension(file.Name), GetLinkFileUrl(file.FullName)));
                }
                foreach (WrapPanel wrap in items)
                {
                    // Child 1 is the name TextBlock that BarItem adds after the icon.
                    TextBlock text = wrap.Children[1] as TextBlock;
                    // 100 px stay free at the right end; from the first item past it on, the
                    // items go to the overflow list behind one arrow.
                    if (wpWidth + 100 >= wp.ActualWidth)
                    {
                        if (!arrow)
                            wp.Children.Add(OverflowArrow(wp, overflowFavorites));
                        arrow = true;
                        // Overflow items get a fixed 250 px name with an ellipsis for the
                        // drop-down list.
                        text.Width = 250;
                        text.TextTrimming = TextTrimming.CharacterEllipsis;
                        overflowFavorites.Add(wrap);
                    }
                    else
                    {
                        wp.Children.Add(wrap);
                        // Without a layout pass, ActualWidth of the item just added would still
                        // read 0.
                        wp.UpdateLayout();
                        // Names wider than 60 are cut to 60; the 10 is the item's left margin.
                        if (wrap.ActualWidth > 60)
                            text.Width = 60;
                        // The second pass measures the item after its name was cut. For example, a
                        // 98 px item becomes 16 + 2 + 60 = 78 px and adds 88. On a 500 px bar,
                        // items keep fitting while the total stays below 400.
                        wp.UpdateLayout();
                        wpWidth += wrap.ActualWidth + 10;
                    }
                }
                return wpWidth;
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box and reported as zero width.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// The item's Uid is an address, and a click opens it through
        /// FavoritesBorFileMouseLeftButtonUp.
        /// </summary>
        private static WrapPanel LinkItem(ImageSource icon, string title, string url)
        {
            WrapPanel wrap = BarItem(icon, title, url);
            wrap.MouseLeftButtonUp += FavoritesBorFileMouseLeftButtonUp;
            return wrap;
        }

        /// <summary>
        /// One item of the bar: a 16 px icon and its name, highlighted under the mouse.
        /// </summary>
        private static WrapPanel BarItem(ImageSource icon, string title, string uid)
        {
            WrapPanel wrap = new WrapPanel();
            wrap.VerticalAlignment = VerticalAlignment.Center;
            wrap.ItemHeight = 23;
            wrap.Margin = new Thickness(10, 0, 0, 0);
            // Click handlers read the target back from Uid; the tooltip keeps the full name after
            // the text is cut.
            wrap.Uid = uid;
            wrap.ToolTip = title;
            wrap.MouseEnter += (sender, e) =>
            {
                SolidColorBrush scBrush = new SolidColorBrush(Register.ToColor("FF2C9F8A"));
                scBrush.Opacity = 0.8;
                wrap.Background = scBrush;
            };
            // Leaving sets no background at all, rather than restoring an earlier one.
            wrap.MouseLeave += (sender, e) => wrap.Background = null;
            System.Windows.Controls.Image img = new System.Windows.Controls.Image();
            img.Source = icon;
            img.Width = 16;
            img.Height = 16;
            // The icon must stay child 0 and the name child 1, because GetFolders reads
            // Children[1].
            wrap.Children.Add(img);
            TextBlock text = new TextBlock();
            text.Text = title;
            text.VerticalAlignment = VerticalAlignment.Center;
            text.Margin = new Thickness(2, 0, 0, 0);
            wrap.Children.Add(text);
            return wrap;
        }

        /// <summary>
        /// Arrow placed after the last fitting item; a click opens the overflow list, and hovering
        /// swaps between two images.
        /// </summary>
        private static System.Windows.Controls.Image OverflowArrow(WrapPanel wp, List<WrapPanel> overflowFavorites)
        {
            System.Windows.Controls.Image FavoritesDown_Img = new System.Windows.Controls.Image();
            FavoritesDown_Img.HorizontalAlignment = HorizontalAlignment.Left;
            FavoritesDown_Img.VerticalAlignment = VerticalAlignment.Center;
            FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));
            FavoritesDown_Img.Width = 7;
            FavoritesDown_Img.Height = 11;
            FavoritesDown_Img.Margin = new Thickness(5, 0, 0, 0);
            FavoritesDown_Img.MouseLeftButtonUp += (sender, e) => ShowOverflow(wp, overflowFavorites);
            FavoritesDown_Img.MouseEnter += (sender, e) => FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头2.png", UriKind.Relative));
            FavoritesDown_Img.MouseLeave += (sender, e) => FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));
            return FavoritesDown_Img;
        }

        /// <summary>
        /// 展开收藏栏放不下的项目：列表在皮肤上部之下、窗口右边缘处打开
        /// </summary>
        public static void ShowOverflow(WrapPanel wp, List<WrapPanel> overflowFavorites)
        {
            Window window = Window.GetWindow(wp);
            // Expects the window to have an element named uc that is a UserControl holding a Grid
            // named grid; that grid's Height puts the list just below it.
            Grid gridCollection = (window.FindName("uc") as UserControl).FindName("grid") as Grid;
            string FavoritePath = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            // Outside Maximized, the window's Top and Left convert to screen coordinates. For
            // example, Top 100, Left 200, width 800 and grid 60 give (160, 1000). Maximized uses
            // window coordinates 10 px in from the right edge.
            if (window.WindowState != WindowState.Maximized)
                FavoritesImg.FavoritesImgShow((int)(window.Top + gridCollection.Height), (int)(window.Left + window.ActualWidth), overflowFavorites.Count, FavoritePath, overflowFavorites);
            else
                FavoritesImg.FavoritesImgShow((int)gridCollection.Height, (int)(window.ActualWidth - 10), overflowFavorites.Count, FavoritePath, overflowFavorites);
        }

        /// <summary>
        /// The small icon the shell shows for a file of that name (its extension decides); null
        /// when there is none.
        /// </summary>
        public static ImageSource GetFileIcon(string p_Path)
        {
            SHFILEINFO _SHFILEINFO = new SHFILEINFO();
            // A null result reaches the item's Image, which then shows no icon.
            if (IntPtr.Zero.Equals(SHGetFileInfo(p_Path, 0, ref _SHFILEINFO, (uint)Marshal.SizeOf(_SHFILEINFO), SHGFI_SMALLICON | SHGFI_USEFILEATTRIBUTES | SHGFI_ICON))) return null;
            Icon myIcon = Icon.FromHandle(_SHFILEINFO.hIcon);
            // Copies the pixels into a WPF bitmap, so the native icon can be destroyed right
            // after.
            ImageSource imgsrc = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(myIcon.Handle, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            DestroyIcon(_SHFILEINFO.hIcon);
            return imgsrc;
        }

        /// <summary>
        /// 获取.url文件中的URL：第一行以"URL="开头的内容，读不到时为空串
        /// </summary>
        public static string GetLinkFileUrl(string linkFilePath)
        {
            try
            {
                string line = File.ReadAllLines(linkFilePath, System.Text.Encoding.Default).FirstOrDefault(l => l.IndexOf("URL=") == 0);
                return line == null ? "" : line.Substring("URL=".Length);
            }
            catch
            {
                // An unreadable file yields an empty address, and GetFolders still shows the item.
                return "";
            }
        }

        /// <summary>
        /// 收藏项单击：按设置在新标签打开，或在当前标签打开
        /// </summary>
        public static void FavoritesBorFileMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            WrapPanel wp = sender as WrapPanel;
            // Register.WebId names the tab that is reused when the setting is off.
            if (Register.conf.PositionFavoritesURL)
                Register._window.TagAdd(wp.Uid);
            else
                Register._window.TagFavoritesConnection(Register.WebId, wp.Uid);
        }

        /// <summary>
        /// 向已运行的进程发送消息；没有时带消息启动它
        /// </summary>
        public static void SendMessageByProcess(string strMsg)
        {
            string processName = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
            // Drops the four-character extension, for example "App.exe" becomes "App".
            processName = processName.Substring(0, processName.Length - 4);
            // Empty messages are dropped before any process lookup or start.
            if (strMsg == null || strMsg == "")
            {
                return;
            }
            Process[] processes = Process.GetProcessesByName(processName);
            if (processes.Length == 0)
            {
                // With no process of that name, the message becomes the command line of a new one.
                Process.Start(processName + ".exe", strMsg);
                return;
            }
            // Only the first match is used; if it has no main window, nothing is sent.
            IntPtr hWnd = processes.FirstOrDefault().MainWindowHandle;
            if (hWnd == IntPtr.Zero)
            {
                return;
            }
            CopyDataStruct cds;
            cds.dwData = IntPtr.Zero;
            cds.lpData = strMsg;
            // +1 for the terminating null of the LPStr.
            cds.cbData = System.Text.Encoding.Default.GetBytes(strMsg).Length + 1;
            // The receiver gets a copy of cbData bytes from lpData; wParam 0 names no sender
            // window.
            SendMessage(hWnd, WM_COPYDATA, 0, ref cds);
        }
    }
}
