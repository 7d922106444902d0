/*
 * Builds a WPF favorites bar from three sources, in this order: the subfolders of the user's
 * Favorites folder, the rows of the History table with Type 2, and the .url shortcut files in that
 * folder. Each item becomes a panel with a hover highlight and a click handler. Items are placed
 * until the bar's width runs out, and the rest go into a caller-supplied list behind a single
 * overflow arrow. Clicking the arrow calls ShowOverflow, which works out a popup position under
 * the bar and passes the list on. Helpers read the target from .url files, turn byte arrays or
 * shell icons into image sources, and hand a string to a running instance via WM_COPYDATA. The
 * static urlLogo dictionary and the names registered on the bar persist between builds, so each
 * build clears both first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using SkinDefault.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Drawing;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Data;
using System.Windows.Input;
using System.Web;
using System.Windows.Media.Imaging;

namespace SkinDefault {
    static class SkinPublic {
        /// <summary>
        /// 展开收藏栏放不下的项目
        /// </summary>
        public static void ShowOverflow(WrapPanel wp, int FavoritesIndex, string FavoritePath, List<WrapPanel> overflowFavorites) {
            // Resolves the hosting window, then the control named "uc" inside it, then the "grid"
            // inside that. Both names must exist in the skin's markup, because the result of each
            // FindName is used without a null check.
            Window window = Window.GetWindow(wp);
            UserControl skinControl = window.FindName("uc") as UserControl;
            Grid gridCollection = skinControl.FindName("grid") as Grid;
            // Outside the maximized state the position is in screen coordinates: top is window.Top
            // plus the grid height, and left is the window's right edge. For example, a window at
            // Top 100 and Left 50 that is 1000 wide, with a 90-high grid, gives (190, 1050).
            if (window.WindowState != WindowState.Maximized) {
                DraviRix.FavoritesImg.FavoritesImgShow((int)(window.Top + gridCollection.Height), (int)(window.Left + window.ActualWidth), FavoritesIndex, FavoritePath, overflowFavorites);
            }
            else {

                // When maximized, the window's own Top and Left are not added; the grid height and
                // the window width less 10 are passed unchanged.
                DraviRix.FavoritesImg.FavoritesImgShow((int)(gridCollection.Height), (int)(window.ActualWidth - 10), FavoritesIndex, FavoritePath, overflowFavorites);
            }
        }


        /// <summary>
        /// The Windows WM_COPYDATA message number. SendMessageByProcess uses it to hand a string to
        /// another process's window.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Shell call that fills SHFILEINFO for a path. GetFileIcon asks it only for a small icon
        /// handle and checks for a zero return before reading hIcon.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public extern static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
        /// <summary>
        /// Frees an icon handle returned by the shell. GetFileIcon calls it once the icon has been
        /// copied into a WPF bitmap, so the native handle does not outlive that call.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);
        #region
        /// <summary>
        /// Sequential layout matches the native struct field by field. The fixed-length ByValTStr
        /// strings are inline buffers, so Marshal.SizeOf counts them and the size passed as
        /// cbSizeFileInfo covers what the shell writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SHFILEINFO {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };
        /// <summary>
        /// Bit flags that are OR-ed together into uFlags. SHGFI_LARGEICON is zero, so a large icon
        /// is returned whenever SHGFI_SMALLICON is not set.
        /// </summary>
        private enum SHGFI : int {
            SHGFI_ICON = 0x000000100,     // get icon
            SHGFI_DISPLAYNAME = 0x000000200,     // get display name   
            SHGFI_TYPENAME = 0x000000400,     // get type name   
            SHGFI_ATTRIBUTES = 0x000000800,     // get attributes   
            SHGFI_ICONLOCATION = 0x000001000,     // get icon location   
            SHGFI_EXETYPE = 0x000002000,     // return exe type   
            SHGFI_SYSICONINDEX = 0x000004000,     // get system icon index   
            SHGFI_LINKOVERLAY = 0x000008000,     // put a link overlay on icon   
            SHGFI_SELECTED = 0x000010000,     // show icon in selected state   
            SHGFI_ATTR_SPECIFIED = 0x000020000,     // get only specified attributes   
            SHGFI_LARGEICON = 0x000000000,     // get large icon   
            SHGFI_SMALLICON = 0x000000001,     // get small icon   
            SHGFI_OPENICON = 0x000000002,     // get open icon   
            SHGFI_SHELLICONSIZE = 0x000000004,     // get shell size icon   
            SHGFI_PIDL = 0x000000008,     // pszPath is a pidl   
            SHGFI_USEFILEATTRIBUTES = 0x000000010,     // use passed dwFileAttribute   
        };
        #endregion

        #region
        /// <summary>
        /// Synchronous send: the call returns only after the target window has handled the message.
        /// That is why the CopyDataStruct and its marshaled string only need to live for the
        /// duration of the call.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref CopyDataStruct lParam);

        /// <summary>
        /// The Ansi charset together with LPStr makes the marshaler pass lpData as a pointer to a
        /// null-terminated single-byte string. This is why cbData counts bytes in the default
        /// encoding plus one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct CopyDataStruct {
            public IntPtr dwData; //can be anything 
            /// <summary>
            /// Byte length of the data that lpData points to, terminator included.
            /// </summary>
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;//lpdata 
        }
        #endregion

        /// <summary>
        /// Looks up a top-level window by class name or by title.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Maps the index of each history or .url item kept on the bar, as text, to its title and
        /// URL. The same index forms the "UrlLogo" name registered on the bar, so the key set also
        /// serves as the list of names to unregister on the next build. Folder items and items sent
        /// to overflow are never added.
        /// </summary>
        private static Dictionary<string, UrlLogo> urlLogo = new Dictionary<string, UrlLogo>();

        /// <summary>
        /// 文件夹加载
        /// </summary>
        /// <param name="wp">当前父窗体</param>
        /// <param name="HTD">数据表</param>
        /// <param name="overflowFavorites">容器菜单</param>
        public static double GetFolders(WrapPanel wp, System.Data.DataTable HTD, List<WrapPanel> overflowFavorites) {

            // Any exception after this point ends the build through the catch. Items already added
            // to wp and overflowFavorites stay where they are.
            try {
                // One cached arrow handler per loop. Because at most one arrow is created per
                // build, each is assigned at most once; the ?? below only keeps the lambda from
                // being created twice.
                MouseButtonEventHandler mb = null;
                MouseButtonEventHandler mb1 = null;
                MouseButtonEventHandler mb2 = null;


                //是否添加更多的图片
                bool overflowArrowPending = true;

                // Running width of the items actually placed on the bar, each counted with its 10
                // px left margin. It stops growing once items start to overflow, and it becomes
                // the method's return value.
                double wpWidth = 0;

                // Dictionary.Add throws on a duplicate key, and each rebuild restarts the index at
                // 1, so the old entries must go first. So must the "UrlLogo" names registered
                // with them, or RegisterName throws.
                foreach (string key in urlLogo.Keys) wp.UnregisterName("UrlLogo" + key);
                urlLogo.Clear();

                // A single counter shared by all three loops, which keeps names and dictionary
                // keys unique. Folders take 1..n, history rows continue from n+1, and files
                // continue after those.
                int FavoritesIndex = 0;


                string FavoritePath = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);

                // Clears the bar so the rebuild starts empty. overflowFavorites is only ever
                // appended to here and is never cleared.
                wp.Children.Clear();

                DirectoryInfo dicInfo = new DirectoryInfo(FavoritePath);

                // First pass: one item per subfolder, in the order GetDirectories returns them.
                foreach (var item in dicInfo.GetDirectories()) {
                    FavoritesIndex++;

                    //创建一个panle
                    System.Windows.Controls.WrapPanel wrap = new WrapPanel();

                    // Folder panels are named but never registered with RegisterName, so they
                    // never enter urlLogo.
                    wrap.Name = "Favorites" + FavoritesIndex;

                    wrap.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                    wrap.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                    wrap.Height = 23;

                    wrap.ItemHeight = 23;

                    wrap.Margin = new Thickness(10, 0, 0, 0);

                    // Hover highlight. Entering sets a fresh semi-opaque brush; leaving sets a
                    // fully transparent one so the bar's own background shows again.
                    wrap.MouseEnter += (sender, e) => {
                        SolidColorBrush scBrush = new SolidColorBrush();
                        scBrush.Color = Register.ToColor("FFF0A80D");
                        scBrush.Opacity = 0.8;
                        wrap.Background = scBrush;
                    };

                    wrap.MouseLeave += (sender, e) => {
                        SolidColorBrush scBrush = new SolidColorBrush();
                        scBrush.Opacity = 0;
                        wrap.Background = scBrush;
                    };

                    System.Windows.Controls.Image img = new System.Windows.Controls.Image();
                    img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹文件夹.png", UriKind.Relative));
                    img.Width = 19;
                    img.Height = 19;
                    img.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    img.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                    wrap.Children.Add(img);

                    //添加标签
                    System.Windows.Controls.TextBlock text = new System.Windows.Controls.TextBlock();

                    text.Name = "UrlText" + FavoritesIndex;

                    // Keeps the text after the last backslash, which is the folder's own name; for
                    // ...\Favorites\News the label is "News".
                    text.Text = item.FullName.Substring(item.FullName.LastIndexOf(@"\") + 1);

                    text.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                    text.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

                    text.Margin = new Thickness(2, 0, 0, 0);

                    wrap.ToolTip = text.Text;

                    wrap.Children.Add(text);

                    // Uid carries the folder's full path to the click handler below.
                    wrap.Uid = item.FullName;

                    //设置样式
                    wrap.MouseLeftButtonUp += (sender, e) => {
                        // The panel's top-left corner relative to its window, used as the popup's
                        // horizontal anchor.
                        System.Windows.Point p = wrap.TransformToAncestor(Window.GetWindow(wrap)).Transform(new System.Windows.Point(0, 0));

                        Window window = Window.GetWindow(wrap);
                        // In the normal state, window.Top and window.Left are added to get screen
                        // coordinates; a panel at X 300 in a window at Left 50 gives 350. In any
                        // other state the window-relative values are passed unchanged. The
                        // vertical anchor is always based on the skin grid's height.
                        if (window.WindowState == WindowState.Normal) {
                            DraviRix.FavoritesImg.FavorShow((int)(window.Top + Register.skin.grid.Height), (int)(window.Left + p.X), wrap.Uid);
                        }
                        else {

                            DraviRix.FavoritesImg.FavorShow((int)Register.skin.grid.Height, (int)p.X, wrap.Uid);


                        }
                    };

                    // Reserves 100 px at the right end. The first item past this point is where
                    // the overflow arrow goes, and every item past it goes to overflowFavorites for the
                    // overflow menu.
                    if (wpWidth + 100 >= wp.ActualWidth) {
                        if (overflowArrowPending) {
                            //添加一个图片按钮
                            System.Windows.Controls.Image FavoritesDown_Img = new System.Windows.Controls.Image();

                            FavoritesDown_Img.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                            FavoritesDown_Img.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                            FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));

                            FavoritesDown_Img.Width = 7;

                            FavoritesDown_Img.Height = 11;

                            FavoritesDown_Img.Margin = new Thickness(5, 0, 0, 0);

                            // overflowArrowPending is shared by all three loops, so only one arrow is ever added
                            // per build. The lambda captures FavoritesIndex and overflowFavorites by
                            // reference, so a click reads the final count after every loop has
                            // run, not the count at this point.
                            FavoritesDown_Img.MouseLeftButtonUp += mb ?? (mb = (sender, e) => ShowOverflow(wp, FavoritesIndex, FavoritePath, overflowFavorites));

                            FavoritesDown_Img.MouseEnter += (sender, e) => {
                                FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头2.png", UriKind.Relative));
                            };

                            FavoritesDown_Img.MouseLeave += (sender, e) => {
                                FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));
                            };

                            wp.Children.Add(FavoritesDown_Img);

                            overflowArrowPending = false;
                        }
                        // The item that brought the arrow goes to the list as well.
                        //超出宽度改为省略号
                        text.Width = 250;
                        text.TextTrimming = TextTrimming.CharacterEllipsis;

                        overflowFavorites.Add(wrap);

                    }
                    else {
                        // The panel is added and laid out first, so that ActualWidth holds its
                        // natural width before the cap is decided.
                        wp.Children.Add(wrap);
                        wp.UpdateLayout();

                        //文字最大宽度
                        if (wrap.ActualWidth > 60) {
                            text.Width = 60;
                        }

                        wp.UpdateLayout();

                        // The extra 10 is the panel's left margin, which ActualWidth does not
                        // include.
                        wpWidth += wrap.ActualWidth + 10;
                    }

                }

                // Second pass: History rows with Type 2, each supplying Title, Url and a Logo byte
                // array.
                DataTable dtUrl = CyreZa.Controls.SyvoniaData.hData.GetTable("SELECT   History.* FROM      History WHERE   (Type = 2)");
                foreach (DataRow dr in dtUrl.Rows) {
                    System.Windows.Controls.WrapPanel wrap = new WrapPanel();
                    FavoritesIndex++;

                    wrap.Name = "Favorites" + FavoritesIndex;

                    wrap.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                    wrap.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                    wrap.ItemHeight = 23;

                    wrap.Margin = new Thickness(10, 0, 0, 0);

                    wrap.MouseEnter += (sender, e) => {
                        SolidColorBrush scBrush = new SolidColorBrush();
                        scBrush.Color = Register.ToColor("FFF0A80D");
                        scBrush.Opacity = 0.8;
                        wrap.Background = scBrush;
                    };

                    wrap.MouseLeave += (sender, e) => {
                        SolidColorBrush scBrush = new SolidColorBrush();
                        scBrush.Opacity = 0;
                        wrap.Background = scBrush;
                    };

                    //添加图片
                    System.Windows.Controls.Image img = new System.Windows.Controls.Image();

                    // A null or undecodable Logo gives a null source. The result is an empty 16 by
                    // 16 slot rather than a failed build.
                    img.Source = ByteArrayToBitmapImage(dr["Logo"] as byte[]);

                    img.Width = 16;
                    img.Height = 16;
                    // Named so it can be registered on wp below. The number ties it to the
                    // matching urlLogo key.
                    img.Name = "UrlLogo" + FavoritesIndex;
                    img.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

                    img.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                    wrap.Children.Add(img);

                    //添加标签
                    System.Windows.Controls.TextBlock text = new System.Windows.Controls.TextBlock();

                    text.Name = "UrlText" + FavoritesIndex;

                    text.Text = dr["Title"].ToString();

                    text.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                    text.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

                    text.Margin = new Thickness(2, 0, 0, 0);

                    wrap.ToolTip = text.Text;

                    wrap.Children.Add(text);

                    // The URL itself goes into Uid, which FavoritesBorFileMouseLeftButtonUp reads
                    // when the item is clicked.
                    wrap.Uid = dr["Url"].ToString();

                    // Uses the shared static handler, unlike the folder loop's inline lambda.
                    wrap.MouseLeftButtonUp += FavoritesBorFileMouseLeftButtonUp;

                    if (wpWidth + 100 >= wp.ActualWidth) {
                        if (overflowArrowPending) {
                            //添加一个图片按钮
                            System.Windows.Controls.Image FavoritesDown_Img = new System.Windows.Controls.Image();

                            FavoritesDown_Img.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                            FavoritesDown_Img.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                            FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));

                            FavoritesDown_Img.Width = 7;

                            FavoritesDown_Img.Height = 11;

                            FavoritesDown_Img.Margin = new Thickness(5, 0, 0, 0);

                            FavoritesDown_Img.MouseLeftButtonUp += mb1 ?? (mb1 = (sender, e) => ShowOverflow(wp, FavoritesIndex, FavoritePath, overflowFavorites));

                            FavoritesDown_Img.MouseEnter += (sender, e) => {
                                FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头2.png", UriKind.Relative));
                            };

                            FavoritesDown_Img.MouseLeave += (sender, e) => {
                                FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));
                            };

                            wp.Children.Add(FavoritesDown_Img);

                            overflowArrowPending = false;
                        }
                        // The item that brought the arrow goes to the list as well.
                        //超出宽度改为省略号
                        text.Width = 250;
                        text.TextTrimming = TextTrimming.CharacterEllipsis;

                        overflowFavorites.Add(wrap);

                    }
                    else {
                        wp.Children.Add(wrap);
                        wp.UpdateLayout();

                        //文字最大宽度
                        if (wrap.ActualWidth > 60) {
                            text.Width = 60;
                        }

                        wp.UpdateLayout();

                        wpWidth += wrap.ActualWidth + 10;

                        // Registered only for items kept on the bar. The matching urlLogo entry
                        // below is what lets the next build unregister this name.
                        wp.RegisterName(img.Name, img);

                        // The key is the index as text, for example "7", matching the registered
                        // name "UrlLogo7".
                        urlLogo.Add(FavoritesIndex.ToString(), new UrlLogo(dr["Title"].ToString(), dr["Url"].ToString(), null));
                    }
                }

                //历史轮回



                DirectoryInfo dicInfo2 = new DirectoryInfo(FavoritePath);

                // Third pass: files directly inside the Favorites folder. Files inside its
                // subfolders are not read here.
                foreach (var item in dicInfo2.GetFiles()) {
                    // The counter advances for every file, including those rejected by the
                    // extension test, so indexes can have gaps.
                    FavoritesIndex++;

                    // Read for every file before the extension test. A file with no line starting
                    // "URL=" yields "".
                    string url = GetLinkFileUrl(item.FullName);


                    // Only the exact spellings ".url" and ".URL" pass; other casings such as
                    // ".Url" are skipped.
                    if (Path.GetExtension(item.FullName) == ".url" || Path.GetExtension(item.FullName) == ".URL") {

                        //创建一个panle
                        System.Windows.Controls.WrapPanel wrap = new WrapPanel();

                        wrap.Name = "Favorites" + FavoritesIndex;

                        wrap.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                        wrap.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                        wrap.ItemHeight = 23;

                        wrap.Margin = new Thickness(10, 0, 0, 0);

                        wrap.MouseEnter += (sender, e) => {
                            SolidColorBrush scBrush = new SolidColorBrush();
                            scBrush.Color = Register.ToColor("FFF0A80D");
                            scBrush.Opacity = 0.8;
                            wrap.Background = scBrush;
                        };

                        wrap.MouseLeave += (sender, e) => {
                            SolidColorBrush scBrush = new SolidColorBrush();
                            scBrush.Opacity = 0;
                            wrap.Background = scBrush;
                        };

                        System.Windows.Controls.Image img = new System.Windows.Controls.Image();
                        // The shell picks the icon by file type; the source is null if the shell
                        // call fails.
                        img.Source = GetFileIcon(item.FullName);
                        img.Width = 16;
                        img.Height = 16;

                        img.Name = "UrlLogo" + FavoritesIndex;

                        img.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

                        img.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                        wrap.Children.Add(img);

                        //添加标签
                        System.Windows.Controls.TextBlock text = new System.Windows.Controls.TextBlock();

                        text.Name = "UrlText" + FavoritesIndex;

                        // The label is the file name without its extension, so "News.url" shows as
                        // "News".
                        text.Text = Path.GetFileNameWithoutExtension(item.FullName);

                        text.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                        text.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

                        text.Margin = new Thickness(2, 0, 0, 0);

                        wrap.ToolTip = text.Text;

                        wrap.Children.Add(text);

                        // Uid holds the URL parsed from the file, not the file's path.
                        wrap.Uid = url;

                        wrap.MouseLeftButtonUp += FavoritesBorFileMouseLeftButtonUp;

                        if (wpWidth + 100 >= wp.ActualWidth) {
                            if (overflowArrowPending) {
                                //添加一个图片按钮
                                System.Windows.Controls.Image FavoritesDown_Img = new System.Windows.Controls.Image();

                                FavoritesDown_Img.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                                FavoritesDown_Img.VerticalAlignment = System.Windows.VerticalAlignment.Center;

                                FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));

                                FavoritesDown_Img.Width = 7;

                                FavoritesDown_Img.Height = 11;

                                FavoritesDown_Img.Margin = new Thickness(5, 0, 0, 0);

                                FavoritesDown_Img.MouseLeftButtonUp += mb2 ?? (mb2 = (sender, e) => ShowOverflow(wp, FavoritesIndex, FavoritePath, overflowFavorites));

                                FavoritesDown_Img.MouseEnter += (sender, e) => {
                                    FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头2.png", UriKind.Relative));
                                };

                                FavoritesDown_Img.MouseLeave += (sender, e) => {
                                    FavoritesDown_Img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));
                                };

                                wp.Children.Add(FavoritesDown_Img);

                                overflowArrowPending = false;
                            }
                            // The item that brought the arrow goes to the list as well.
                            //超出宽度改为省略号
                            text.Width = 250;
                            text.TextTrimming = TextTrimming.CharacterEllipsis;

                            overflowFavorites.Add(wrap);

                        }
                        else {
                            wp.Children.Add(wrap);

                            wp.UpdateLayout();

                            //文字最大宽度
                            if (wrap.ActualWidth > 60) {
                                text.Width = 60;
                            }

                            wp.UpdateLayout();

                            wpWidth += wrap.ActualWidth + 10;

                            wp.RegisterName(img.Name, img);

                            // The stored title is the text after the last backslash, so it keeps
                            // the extension ("News.url"), unlike the label.
                            urlLogo.Add(FavoritesIndex.ToString(), new UrlLogo(item.FullName.Substring(item.FullName.LastIndexOf(@"\") + 1), url, null));
                        }
                    }
                }

                // Width in pixels taken by the items that fit on the bar.
                return wpWidth;
            } catch (Exception ex) {

                // Shows the error text and reports a width of zero.
                MessageBox.Show(ex.Message);
                return 0;

            }
        }

        /// <summary>
        /// 图片转换
        /// </summary>
        /// <returns></returns>
        private static BitmapImage ByteArrayToBitmapImage(byte[] byteArray) {
            // Stays null when byteArray is null, because the MemoryStream constructor throws, or
            // when the bytes cannot be decoded; both cases are caught below.
            BitmapImage bmp = null;
            try {
                bmp = new BitmapImage();
                // StreamSource must be set between BeginInit and EndInit, and EndInit starts the
                // load.
                bmp.BeginInit();
                bmp.StreamSource = new MemoryStream(byteArray);
                bmp.EndInit();
            } catch {
                bmp = null;
            }
            return bmp;
        }

        public static System.Windows.Media.ImageSource GetFileIcon(string p_Path) {
            SHFILEINFO _SHFILEINFO = new SHFILEINFO();
            // SHGFI_USEFILEATTRIBUTES with attributes 0 lets the shell choose the icon from the
            // path's type. SHGFI_ICON | SHGFI_SMALLICON puts a small icon handle in hIcon. A zero
            // return means failure, and null is returned.
            if (IntPtr.Zero.Equals(SHGetFileInfo(p_Path, 0, ref _SHFILEINFO, (uint)Marshal.SizeOf(_SHFILEINFO), (uint)(SHGFI.SHGFI_SMALLICON | SHGFI.SHGFI_USEFILEATTRIBUTES | SHGFI.SHGFI_ICON)))) return null;
            // Icon.FromHandle does not take ownership of the handle, so DestroyIcon below is what
            // frees it.
            Icon myIcon = System.Drawing.Icon.FromHandle(_SHFILEINFO.hIcon);
            // Copies the icon's pixels into a WPF bitmap; Int32Rect.Empty means the whole icon is
            // taken.
            ImageSource imgsrc = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(myIcon.Handle, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            // The bitmap already holds its own copy of the pixels, so the native handle can be
            // freed at this point.
            DestroyIcon(_SHFILEINFO.hIcon);
            return imgsrc;
        }

        /// <summary>
        /// 获取.url文件中的URL
        /// </summary>
        /// <param name="linkFilePath"></param>
        /// <returns></returns>
        public static string GetLinkFileUrl(string linkFilePath) {
            // Returned when no line starts with "URL=" or when opening or reading the file fails.
            string result = "";

            try {
                FileStream fi = new FileStream(linkFilePath, FileMode.Open, FileAccess.Read);

                // Text is decoded with the system's default ANSI code page.
                StreamReader sr = new StreamReader(fi, System.Text.Encoding.Default);

                sr.BaseStream.Seek(0, SeekOrigin.Begin);

                string temp = sr.ReadLine();

                while (temp != null) {
                    // The match must start at column 0 and is case-sensitive. "URL=abc" yields
                    // "abc", while "url=abc" and " URL=abc" are passed over. Only the first
                    // matching line is used.
                    if (temp.IndexOf("URL=") == 0) {
                        result = temp.Substring("URL=".Length);
                        break;
                    }
                    temp = sr.ReadLine();
                }
                sr.Close();
            } catch {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// 收藏页右侧链接弹出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void FavoritesBorFileMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            ///这里可以处理跳转
            WrapPanel wp = sender as WrapPanel;

            //判断是否打开URL
            if (Register.conf.PositionFavoritesURL) {
                //加入访问量统计
                Register._window.TagAdd(wp.Uid);

            }
            else {
                //加入访问量统计
                Register._window.TagFavoritesConnection(Register.WebId, wp.Uid);
            }
        }

        /// <summary>
        /// 向已运行的进程发送消息
        /// </summary>
        /// <param name="strMsg">消息内容</param>
        public static void SendMessageByProcess(string strMsg) {
            // Strips the 4-character extension. For example, "Syvonia.exe" becomes "Syvonia", the
            // name looked up below.
            string processName = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);
            processName = processName.Substring(0, processName.Length - 4);

            // A null or empty message does nothing: nothing is sent and no process is started.
            if (strMsg == null || strMsg == "") {
                return;
            }

            // Finds the processes running under this program's own executable name.
            Process[] processes = Process.GetProcessesByName(processName);
            if (processes.Length == 0) {
                // With no running instance, a new one is started with the message as its
                // command-line argument.
                Process.Start(processName + ".exe", strMsg);
                return;
            }

            // Only the first matching process is used. If it has no main window handle, the
            // message is dropped.
            IntPtr hWnd = processes.FirstOrDefault().MainWindowHandle;
            if (hWnd == IntPtr.Zero) {
                return;
            }

            CopyDataStruct cds;
            cds.dwData = IntPtr.Zero;
            cds.lpData = strMsg;
            // cbData is a byte count. "abc" is 3 bytes in a single-byte code page, plus 1 for the
            // terminator the marshaler appends, giving 4.
            cds.cbData = System.Text.Encoding.Default.GetBytes(strMsg).Length + 1;
            // The result of the send is not checked.
            SendMessage(hWnd, WM_COPYDATA, 0, ref cds);
        }
    }
}
