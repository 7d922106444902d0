/*
 * Shows a window that lists favorites and, on hover, a second window with a folder's contents. Two
 * static instances are reused across calls: favoritesImg is the first level and fav the second.
 * The first level is filled either from rows already built elsewhere or from the Favorites
 * folder's subfolders, then Type 2 rows of the History table, then the folder's .url files.
 * Hovering a folder row opens fav beside it. Leaving the row starts the shared 500 ms timer that
 * hides fav, and entering fav stops it. Clicking a link row hands the row's Uid, a URL, to the
 * main window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

using System.Data;
using System.Timers;
using SkinDefault.Controls;

namespace SkinDefault.DraviRix
{
    /// <summary>
    /// FavoritesImg.xaml 的交互逻辑
    /// </summary>
    public partial class FavoritesImg : Window
    {
        
        /// <summary>
        /// One timer shared by every folder row and by fav. The MouseLeave handlers set AutoReset
        /// to false and Interval to 500, so one leave gives one hide after half a second unless a
        /// later MouseEnter stops it first.
        /// </summary>
        public static Timer favTimer=new Timer(500);
        /// <summary>
        /// First-level window, created on first use and reused afterwards, so its Items must be
        /// cleared on each show.
        /// </summary>
        private static FavoritesImg favoritesImg;
        /// <summary>
        /// Second-level window for one folder's links. It stays null until FavorShow first runs,
        /// which is why the leave and deactivate paths check it for null.
        /// </summary>
        private static FavoritesImg fav;
        public FavoritesImg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a list from existing rows in overflowFavorites. Each row must hold at least two children,
        /// and child 1 must be a TextBlock with the entry's name, or the casts below fail.
        /// </summary>
        public static void FavoritesImgShow(int top, int left,int FavoritesIndex,string FavoritePath,List<WrapPanel> overflowFavorites)
        {
            // Creates the window lazily. Later calls repopulate the same instance instead of
            // building a new one.
            if (favoritesImg == null)
                favoritesImg = new FavoritesImg();
            // Removing before adding keeps exactly one Deactivated subscription however many times
            // the list is shown.
            favoritesImg.Deactivated -= FavoritesImg_Deactivated;
            favoritesImg.Deactivated += FavoritesImg_Deactivated;
            // Stops the window from growing past the bottom of the working area. For example, a
            // working area 1040 high and top 300 give MaxHeight 740.
            favoritesImg.MaxHeight = System.Windows.Forms.SystemInformation.WorkingArea.Height - top;
            // Places the window to the left of the given point, with a margin of 10 plus a border
            // allowance of 8 when maximized or 7 otherwise. For example, left 1000 and Width 320
            // give Left 662 when maximized.
            if (Register._window.WindowState == WindowState.Maximized)
            {
                favoritesImg.Left = left - favoritesImg.Width - 10 - 8;
                favoritesImg.Top = top - 8;
            }
            else
            {
                favoritesImg.Left = left - favoritesImg.Width - 10 - 7;
                favoritesImg.Top = top - 7;
            }
            // Height restarts at 0 and grows by 25 per row plus 10 at the end, so four rows give
            // 110, capped by MaxHeight.
            favoritesImg.Height = 0;
            favoritesImg.Show();
            // Drops rows from the previous show, since the window instance is reused.
            favoritesImg.Favorites_ListBox.Items.Clear();


            string FavoriteFilePath;
            System.Windows.Controls.Image favoriteIcon;
            TextBlock favoriteName;
            foreach (WrapPanel wpa in overflowFavorites)
            {
                // A fresh variable on each iteration, so the ?? assignment below builds the hover
                // handler once per row.
                System.Windows.Input.MouseEventHandler FavoritesClick = null;


                // Defaults to the entry's .url file. The path is replaced by the folder path when
                // a directory of the same name exists.
                FavoriteFilePath = FavoritePath + "\\" + (wpa.Children[1] as TextBlock).Text + ".url";
                if (System.IO.Directory.Exists(FavoritePath + "\\" + (wpa.Children[1] as TextBlock).Text))
                {
                    FavoriteFilePath = FavoritePath + "\\" + (wpa.Children[1] as TextBlock).Text;
                }

                //****************************************
                WrapPanel wp = new WrapPanel();
                wp.Name = "Favorites" + FavoritesIndex;
                // A fully transparent brush, not a null one, keeps the whole row hit-testable in
                // WPF, so mouse events fire over its empty space.
                wp.Background = new System.Windows.Media.SolidColorBrush(Register.ToColor("#00FFFFFF"));
                wp.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                wp.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                // The 25 here matches the 25 added to the window Height for each row.
                wp.ItemHeight = 25;
                wp.Margin = new Thickness(5, 0, 0, 0);

                favoriteIcon = new System.Windows.Controls.Image();
                if (System.IO.Directory.Exists(FavoritePath + "\\" + (wpa.Children[1] as TextBlock).Text))
                {
                    // Folder rows get a fixed folder image. Link rows get the icon SkinPublic
                    // derives from the .url file.
                    favoriteIcon.Source = new BitmapImage(new Uri("../Images/收藏夹文件夹.png", UriKind.Relative));            
                }
                else
                {
                    favoriteIcon.Source = SkinPublic.GetFileIcon(FavoriteFilePath);
                }
                favoriteIcon.Width = 16;
                favoriteIcon.Height = 16;
                favoriteIcon.Margin = new Thickness(0, 0, 5, 0);
                favoriteIcon.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                favoriteIcon.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                wp.Children.Add(favoriteIcon);

                favoriteName = new TextBlock();
                favoriteName.Text = (wpa.Children[1] as TextBlock).Text;
                favoriteName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                favoriteName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                favoriteName.Margin = new Thickness(2, 0, 0, 0);
                // Names wider than 280 are trimmed with an ellipsis, and the tooltip carries the
                // full text.
                favoriteName.Width = 280;
                favoriteName.TextTrimming = TextTrimming.CharacterEllipsis;
                wp.ToolTip = favoriteName.Text;
                wp.Children.Add(favoriteName);

                // Uid carries what the handlers need: the folder path for folder rows, or the URL
                // read from the .url file for link rows, which is empty if it can't be read.
                if (System.IO.Directory.Exists(FavoritePath + "\\" + (wpa.Children[1] as TextBlock).Text))
                {
                    wp.Uid = FavoriteFilePath;
                }
                else
                {
                    wp.Uid = GetLinkFileUrl(FavoriteFilePath);
                }

                if (System.IO.Directory.Exists(FavoritePath + "\\" + (wpa.Children[1] as TextBlock).Text))
                {
                    // Folder rows open the second level on hover instead of reacting to a click.
                    wp.MouseEnter += FavoritesClick ?? (FavoritesClick = (param0, param1) =>
                    {
                        // Cancels a pending hide from leaving another folder row, so moving
                        // between folders doesn't close the new list.
                        favTimer.Stop();
                        // Screen Y of the hovered row: its offset inside this window plus the
                        // window's Top, so the second list lines up with the row.
                        int top1 = (int)(wp.TransformToAncestor(Window.GetWindow(wp)).Transform(new Point(0, 0)).Y + favoritesImg.Top);

                        // If a second window of the same width would not fit to the right on the
                        // primary screen, it opens to the left. For example, Left 1500, Width 320
                        // and screen width 1920 give 2140 ≥ 1920, so fav opens at 1180.
                        if (favoritesImg.Left + favoritesImg.Width * 2 >= System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width)
                        {
                            FavorShow(top1, (int)(favoritesImg.Left - favoritesImg.Width), wp.Uid);
                        }
                        else
                        {

                            FavorShow(top1, (int)(favoritesImg.Left + favoritesImg.Width), wp.Uid);
                        }
                    });

                    // Leaving does nothing before fav exists. Otherwise it arms the one-shot hide,
                    // which Fav_MouseEnter or another folder row's MouseEnter can cancel.
                    wp.MouseLeave += (param0, param1) =>
                    {
                        if (fav == null)
                            return;
                        favTimer.AutoReset = false;
                        favTimer.Interval = 500;
                        favTimer.Start();

                        // Removing before adding keeps FavTimer_Elapsed attached once, however
                        // many rows are left.
                        favTimer.Elapsed -= FavTimer_Elapsed;
                        favTimer.Elapsed += FavTimer_Elapsed;
                    };
                }
                else
                {
                    // Link rows open their URL when the left button is released over them.
                    wp.MouseLeftButtonUp += (FavoritesBorFileMouseLeftButtonUp);
                }

                favoritesImg.Height += 25;
                favoritesImg.Favorites_ListBox.Items.Add(wp);

                wp.UpdateLayout();                                              
            }
            favoritesImg.Height += 10;
            // Focusing the window lets a later click elsewhere raise Deactivated, which hides it.
            favoritesImg.Focus();
            favoritesImg.Favorites_ListBox.Focus();
           
        }

        /// <summary>
        /// Builds the first level directly from disk and the database, in this order: Favorites
        /// subfolders, bookmark rows, then top-level .url files.
        /// </summary>
        public static void FavoritesImgShow(int top, int left)
        {
            if (favoritesImg == null)
                favoritesImg = new FavoritesImg();
            favoritesImg.MaxHeight = System.Windows.Forms.SystemInformation.WorkingArea.Height - top;
            // Keeps the window on the primary screen horizontally. For example, left 1800 with
            // Width 320 on a 1920-wide screen is clamped to Left 1600.
            if (left + favoritesImg.Width < System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width)
            {

                favoritesImg.Left =  left;
            }
            else
            {
                favoritesImg.Left =  System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - favoritesImg.Width;
            }
            // Top is top − 8 in either window state.
            if (Register._window.WindowState == WindowState.Maximized)
            {

                favoritesImg.Top = top - 8;
            }
            else
            {
                favoritesImg.Top = top - 8;
            }
            // Unlike the other overload, the window is shown before its Height is reset and its
            // rows are rebuilt.
            favoritesImg.Show();
            favoritesImg.Height = 0;
            int FavoritesIndex = 0;
            favoritesImg.Favorites_ListBox.Items.Clear();

            favoritesImg.Deactivated -= FavoritesImg_Deactivated;
            favoritesImg.Deactivated += FavoritesImg_Deactivated;
            string favoritesPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            DirectoryInfo favoritesFolder = new DirectoryInfo(favoritesPath);

            System.Windows.Controls.Image fileIcon;
            TextBlock fileName;
            foreach (var file in favoritesFolder.GetDirectories())
            {
                WrapPanel wp = new WrapPanel();
                wp.Name = "Favorites" + FavoritesIndex;
                wp.Background = new System.Windows.Media.SolidColorBrush(Register.ToColor("#00FFFFFF"));
                wp.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                wp.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                wp.ItemHeight = 25;
                wp.Margin = new Thickness(5, 0, 0, 0);

                fileIcon = new System.Windows.Controls.Image();
                fileIcon.Source = new BitmapImage(new Uri("../Images/收藏夹文件夹.png", UriKind.Relative));
                fileIcon.Width = 16;
                fileIcon.Height = 16;
                fileIcon.Margin = new Thickness(0, 0, 5, 0);
                fileIcon.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                fileIcon.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                wp.Children.Add(fileIcon);

                fileName = new TextBlock();
                // Keeps only the last path segment, so "...\Favorites\News" is shown as "News".
                fileName.Text = file.FullName.Substring(file.FullName.LastIndexOf("\\") + 1);
                fileName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                fileName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                fileName.Margin = new Thickness(2, 0, 0, 0);
                fileName.Width = 280;
                fileName.TextTrimming = TextTrimming.CharacterEllipsis;
                wp.ToolTip = fileName.Text;
                wp.Children.Add(fileName);

                // A folder row's Uid is the full directory path, which FavorShow lists on hover.
                wp.Uid = file.FullName;

                wp.MouseEnter += (param0, param1) =>
                {
                    favTimer.Stop();
                    int top1 = (int)(wp.TransformToAncestor(Window.GetWindow(wp)).Transform(new Point(0, 0)).Y + favoritesImg.Top);

                    if (favoritesImg.Left + favoritesImg.Width * 2 >= System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width)
                    {
                        FavorShow(top1, (int)(favoritesImg.Left - favoritesImg.Width), wp.Uid);
                    }
                    else
                    {

                        FavorShow(top1, (int)(favoritesImg.Left + favoritesImg.Width), wp.Uid);
                    }
                };
                wp.MouseLeave += (param0, param1) =>
                {
                    if (fav == null)
                        return;
                    favTimer.AutoReset = false;
                    favTimer.Interval = 500;
                    favTimer.Start();

                    favTimer.Elapsed -= FavTimer_Elapsed;
                    favTimer.Elapsed += FavTimer_Elapsed;
                };
                favoritesImg.Height += 25;
                favoritesImg.Favorites_ListBox.Items.Add(wp);
                wp.UpdateLayout();

            }

            // Bookmarks come from History rows with Type = 2. Each row is read by its Logo, Title
            // and Url columns.
            DataTable bookmarkTable = CyreZa.Controls.SyvoniaData.hData.GetTable("SELECT   History.* FROM      History WHERE   (Type = 2)");
            System.Windows.Controls.Image bookmarkIcon;
            TextBlock bookmarkName;

            foreach (DataRow BookmarkRow in bookmarkTable.Rows)
            {
                WrapPanel wpa = new WrapPanel();
                wpa.Name = "Favorites" + FavoritesIndex;
                wpa.Background = new System.Windows.Media.SolidColorBrush(Register.ToColor("#00FFFFFF"));
                wpa.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                wpa.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                wpa.ItemHeight = 25;
                wpa.Margin = new Thickness(5, 0, 0, 0);


                bookmarkIcon = new System.Windows.Controls.Image();
                // A missing or undecodable Logo yields null, leaving the icon blank instead of
                // failing the whole list.
                bookmarkIcon.Source = ByteArrayToBitmapImage(BookmarkRow["Logo"] as byte[]);
                bookmarkIcon.Width = 16;
                bookmarkIcon.Height = 16;
                bookmarkIcon.Margin = new Thickness(0, 0, 5, 0);
                bookmarkIcon.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                bookmarkIcon.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                wpa.Children.Add(bookmarkIcon);

                bookmarkName = new TextBlock();
                bookmarkName.Text = BookmarkRow["Title"].ToString();
                bookmarkName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                bookmarkName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                bookmarkName.Margin = new Thickness(2, 0, 0, 0);
                bookmarkName.Width = 280;
                bookmarkName.TextTrimming = TextTrimming.CharacterEllipsis;

                wpa.ToolTip = bookmarkName.Text;
                wpa.Children.Add(bookmarkName);

                // Bookmark rows carry the stored Url text directly, with no .url file lookup.
                wpa.Uid = BookmarkRow["Url"].ToString(); 

                wpa.MouseLeftButtonUp += (FavoritesBorFileMouseLeftButtonUp);

                favoritesImg.Height += 25;
                favoritesImg.Favorites_ListBox.Items.Add(wpa);
                wpa.UpdateLayout();

            }


            DirectoryInfo dyfolder = new DirectoryInfo(favoritesPath);
            foreach (FileInfo file in dyfolder.GetFiles())
            {
                // Only the exact extensions ".url" and ".URL" match, so a mixed case such as
                // ".Url" is skipped.
                if (Path.GetExtension(file.FullName) == ".url" || Path.GetExtension(file.FullName) == ".URL")
                {
                    WrapPanel wp = new WrapPanel();
                    wp.Name = "Favorites" + FavoritesIndex;
                    wp.Background = new System.Windows.Media.SolidColorBrush(Register.ToColor("#00FFFFFF"));
                    wp.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    wp.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    wp.ItemHeight = 25;
                    wp.Margin = new Thickness(5, 0, 0, 0);

                    fileIcon = new System.Windows.Controls.Image();
                    fileIcon.Source = SkinPublic.GetFileIcon(file.FullName);
                    fileIcon.Width = 16;
                    fileIcon.Height = 16;
                    fileIcon.Margin = new Thickness(0, 0, 5, 0);
                    fileIcon.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    fileIcon.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    wp.Children.Add(fileIcon);

                    fileName = new TextBlock();
                    fileName.Text = Path.GetFileNameWithoutExtension(file.FullName);
                    fileName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    fileName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    fileName.Margin = new Thickness(2, 0, 0, 0);
                    fileName.Width = 280;
                    fileName.TextTrimming = TextTrimming.CharacterEllipsis;
                    wp.ToolTip = fileName.Text;
                    wp.Children.Add(fileName);
                    // The row's target is the URL= value inside the file, or empty if the file
                    // can't be read.
                    wp.Uid = GetLinkFileUrl(file.FullName);

                    wp.MouseLeftButtonUp += (FavoritesBorFileMouseLeftButtonUp);

                    favoritesImg.Height += 25;
                    favoritesImg.Favorites_ListBox.Items.Add(wp);
                    wp.UpdateLayout();
                }
            }
            favoritesImg.Height += 10;
            favoritesImg.Focus();
            favoritesImg.Favorites_ListBox.Focus();
    
        }

        /// <summary>
        /// Decodes raw image bytes. Any exception, including a null array rejected by MemoryStream,
        /// makes it return null.
        /// </summary>
        private static System.Windows.Media.Imaging.BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            System.Windows.Media.Imaging.BitmapImage bmp = null;
            try
            {
                bmp = new System.Windows.Media.Imaging.BitmapImage();
                bmp.BeginInit();
                bmp.StreamSource = new System.IO.MemoryStream(byteArray);

                bmp.EndInit();
            }

            catch
            {
                bmp = null;
            }

            return bmp;
        }

        /// <summary>
        /// Fills the second-level window with the .url files directly inside path, positioned at
        /// the given screen point. Subfolders of path are not listed.
        /// </summary>
        public static void FavorShow(int top, int left,string path)
        {
            if(fav == null)
                fav=new FavoritesImg();
            fav.MaxHeight = System.Windows.Forms.SystemInformation.WorkingArea.Height - top;
            fav.Deactivated -= Fav_Deactivated;
            fav.Deactivated += Fav_Deactivated;
            fav.Left = left;
            fav.Top = top;
            fav.Show();
            int FavoritesIndex = 0;
            fav.Favorites_ListBox.Items.Clear();

            // While the mouse is over fav, the hide timer is stopped. Leaving fav restarts it, so
            // fav closes after leaving both it and the folder row.
            fav.MouseEnter -= Fav_MouseEnter;
            fav.MouseEnter += Fav_MouseEnter;
            fav.MouseLeave -= Fav_MouseLeave;
            fav.MouseLeave += Fav_MouseLeave;
            // Counts only the rows actually added, because files that aren't .url are skipped and
            // can't size the window.
            int fileCount=0;
            System.Windows.Controls.Image favoriteIcon;
            TextBlock favoriteName;
            // path must be an existing directory. GetFiles throws otherwise, and nothing in this
            // method catches it.
            foreach (FileInfo file in new DirectoryInfo(path).GetFiles())
            {
                if (Path.GetExtension(file.FullName) == ".url" || Path.GetExtension(file.FullName) == ".URL")
                {
                    fileCount++;
                    WrapPanel wp = new WrapPanel();
                    wp.Name = "Favorites" + FavoritesIndex;
                    wp.Background = new System.Windows.Media.SolidColorBrush(Register.ToColor("#00FFFFFF"));
                    wp.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    wp.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    wp.ItemHeight = 25;
                    wp.Margin = new Thickness(5, 0, 0, 0);

                    favoriteIcon = new System.Windows.Controls.Image();
                    favoriteIcon.Source = SkinPublic.GetFileIcon(file.FullName);
                    favoriteIcon.Width = 16;
                    favoriteIcon.Height = 16;
                    favoriteIcon.Margin = new Thickness(0, 0, 5, 0);
                    favoriteIcon.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    favoriteIcon.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    wp.Children.Add(favoriteIcon);

                    favoriteName = new TextBlock();
                    favoriteName.Text = Path.GetFileNameWithoutExtension(file.FullName);
                    favoriteName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    favoriteName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    favoriteName.Margin = new Thickness(2, 0, 0, 0);
                    favoriteName.Width = 280;
                    favoriteName.TextTrimming = TextTrimming.CharacterEllipsis;
                    wp.ToolTip = favoriteName.Text;
                    wp.Children.Add(favoriteName);

                    wp.Uid = GetLinkFileUrl(file.FullName);
                    wp.MouseLeftButtonUp += (FavoritesBorFileMouseLeftButtonUp);

                    fav.Favorites_ListBox.Items.Add(wp);
                    wp.UpdateLayout();
                }
            }
            // Sized from the row count plus padding. For example, three links give 3 × 25 + 10 =
            // 85.
            fav.Height = fileCount * 25;
            fav.Height += 10;
            fav.Focus();
            fav.Favorites_ListBox.Focus();

        }
        
        //获得快捷方式(.url)的链接
        public static string GetLinkFileUrl(string linkFilePath)
        {
            // Reads the .url file as text in the system default encoding. It returns the rest of
            // the first line that starts exactly with "URL=", so "URL=abc" gives "abc". It returns
            // "" if no line matches or the file can't be opened.
            string url = "";
            try
            {
                FileStream fs = new FileStream(linkFilePath, System.IO.FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(fs, System.Text.Encoding.Default);
                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                string txt = reader.ReadLine();
                while (txt != null)
                {
                    // The match is case-sensitive and must be at the start of the line, so a
                    // lowercase "url=" line is ignored.
                    if (txt.IndexOf("URL=") == 0)
                    {
                        url = txt.Substring("URL=".Length);
                        break;
                    }
                    txt = reader.ReadLine();
                }
                reader.Close();
            }
            catch
            {
                url = "";
            }

            return url;
        }

        /// <summary>
        /// Assumes fav has been created. It is reached from fav's own Deactivated event, so fav
        /// exists there.
        /// </summary>
        public static void FavHide()
        {
            fav.Hide();
        }

        /// <summary>
        /// The first level hides only when the second isn't showing, so moving activation into fav
        /// keeps both lists open.
        /// </summary>
        private static void FavoritesImg_Deactivated(object sender, EventArgs e)
        {
            if (fav == null || fav.Visibility == Visibility.Hidden || fav.Visibility == Visibility.Collapsed)
            {
                favoritesImg.Hide();
            }
        }

        /// <summary>
        /// Losing activation hides only the second level. The first is left to its own Deactivated
        /// handler.
        /// </summary>
        private static void Fav_Deactivated(object sender, EventArgs e)
        {
            FavHide();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the Hide call is
        /// marshalled to fav's dispatcher.
        /// </summary>
        private static void FavTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            fav.Dispatcher.BeginInvoke(new Action(() =>
            {
                fav.Hide();
            }));
        }

        private static void Fav_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            favTimer.Stop();
        }

        /// <summary>
        /// Restarts the timer with the one-shot 500 ms settings already applied by the folder rows'
        /// MouseLeave handlers.
        /// </summary>
        private static void Fav_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            favTimer.Start();
        }

        #region  收藏收藏夹 文件夹
        /// <summary>
        /// Shared click handler for every link row. The sender's Uid is the target URL.
        /// Register.conf.PositionFavoritesURL chooses between TagAdd with the URL alone and
        /// TagFavoritesConnection with Register.WebId and the URL.
        /// </summary>
        public static void FavoritesBorFileMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            WrapPanel wp =sender as WrapPanel;
            if(Register.conf.PositionFavoritesURL)
            {
                Register._window.TagAdd(wp.Uid);
            }
            else
            {
                Register._window.TagFavoritesConnection(Register.WebId,wp.Uid);
            }          
        }
        #endregion

        private void Window_Deactivated(object sender, EventArgs e)
        {

        }
    }
}
