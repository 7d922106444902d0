using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CyreZa.Controls;
using SkinBlueGreen.Controls;

namespace SkinBlueGreen.DraviRix
{
    /// <summary>
    /// 收藏夹下拉列表，文件夹项悬停时在旁边弹出该文件夹里的链接
    /// </summary>
    public partial class FavoritesImg : Window
    {
        /// <summary>
        /// One-shot 500 ms hide timer for the sub pop-up, so the pointer can cross from a folder
        /// row into it.
        /// </summary>
        public static Timer favTimer = new Timer(500);
        /// <summary>
        /// The main drop-down and the sub pop-up that lists one folder's links.
        /// </summary>
        private static FavoritesImg favoritesImg;
        private static FavoritesImg fav;

        static FavoritesImg()
        {
            favTimer.AutoReset = false;
            // Elapsed runs on a pool thread, so the hide goes through the window's dispatcher.
            favTimer.Elapsed += (e, k) => fav.Dispatcher.BeginInvoke(new Action(() => fav.Hide()));
        }

        public FavoritesImg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The main drop-down, emptied; it hides on deactivation unless the sub pop-up is open.
        /// </summary>
        private static FavoritesImg MainList(int top)
        {
            if (favoritesImg == null)
            {
                favoritesImg = new FavoritesImg();
                favoritesImg.Deactivated += (s, e) =>
                {
                    if (fav == null || fav.Visibility != Visibility.Visible)
                        favoritesImg.Hide();
                };
            }
            favoritesImg.MaxHeight = System.Windows.Forms.SystemInformation.WorkingArea.Height - top;
            favoritesImg.Favorites_ListBox.Items.Clear();
            favoritesImg.Height = 10;
            return favoritesImg;
        }

        /// <summary>
        /// 收藏栏放不下的项目：overflowFavorites中的每一项（文件夹或.url链接），在left的左侧展开
        /// </summary>
        public static void FavoritesImgShow(int top, int left, int FavoritesIndex, string FavoritePath, List<WrapPanel> overflowFavorites)
        {
            FavoritesImg list = MainList(top);
            int border = Register._window.WindowState == WindowState.Maximized ? 8 : 7;
            list.Left = left - list.Width - 10 - border;
            list.Top = top - border;
            list.Show();
            foreach (WrapPanel item in overflowFavorites)
            {
                // A folder of that name wins over a shortcut "<name>.url".
                string name = (item.Children[1] as TextBlock).Text;
                string path = FavoritePath + "\\" + name;
                if (Directory.Exists(path))
                    AddFolder(list, name, path);
                else
                    AddLink(list, SkinPublic.GetFileIcon(path + ".url"), name, SkinPublic.GetLinkFileUrl(path + ".url"));
            }
            list.Favorites_ListBox.Focus();
        }

        /// <summary>
        /// 收藏夹：收藏夹目录下的文件夹，Type为2的历史记录（书签），再是收藏夹目录下的.url链接
        /// </summary>
        public static void FavoritesImgShow(int top, int left)
        {
            FavoritesImg list = MainList(top);
            // Kept on the primary screen.
            list.Left = Math.Min(left, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - list.Width);
            list.Top = top - 8;
            list.Show();
            string favoritesPath = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            foreach (DirectoryInfo folder in new DirectoryInfo(favoritesPath).GetDirectories())
            {
                AddFolder(list, folder.Name, folder.FullName);
            }
            DataTable bookmarks = SyvoniaData.hData.GetTable("SELECT   History.* FROM      History WHERE   (Type = 2)");
            foreach (DataRow row in bookmarks.Rows)
            {
                AddLink(list, History.ByteArrayToBitmapImage(row["Logo"] as byte[]), row["Title"].ToString(), row["Url"].ToString());
            }
            AddLinkFiles(list, favoritesPath);
            list.Favorites_ListBox.Focus();
        }

        /// <summary>
        /// Fills the sub pop-up with the .url files directly inside path.
        /// </summary>
        public static void FavorShow(int top, int left, string path)
        {
            if (fav == null)
            {
                fav = new FavoritesImg();
                fav.Deactivated += (s, e) => fav.Hide();
                // Inside the sub pop-up the pending hide is cancelled; leaving it starts it again.
                fav.MouseEnter += (s, e) => favTimer.Stop();
                fav.MouseLeave += (s, e) => favTimer.Start();
            }
            fav.MaxHeight = System.Windows.Forms.SystemInformation.WorkingArea.Height - top;
            fav.Left = left;
            fav.Top = top;
            fav.Show();
            fav.Favorites_ListBox.Items.Clear();
            fav.Height = 10;
            AddLinkFiles(fav, path);
            fav.Favorites_ListBox.Focus();
        }

        private static void AddLinkFiles(FavoritesImg list, string path)
        {
            foreach (FileInfo file in new DirectoryInfo(path).GetFiles())
            {
                if (file.Extension == ".url" || file.Extension == ".URL")
                    AddLink(list, SkinPublic.GetFileIcon(file.FullName), file.Name.Replace(".url", ""), SkinPublic.GetLinkFileUrl(file.FullName));
            }
        }

        /// <summary>
        /// A link row opens its address (Uid) as the favourites setting says.
        /// </summary>
        private static void AddLink(FavoritesImg list, ImageSource icon, string text, string url)
        {
            AddRow(list, icon, text, url).MouseLeftButtonUp += SkinPublic.FavoritesBorFileMouseLeftButtonUp;
        }

        /// <summary>
        /// A folder row opens the sub pop-up beside the list on hover (on the left when it would
        /// leave the screen) and starts the hide timer on leave.
        /// </summary>
        private static void AddFolder(FavoritesImg list, string text, string path)
        {
            WrapPanel wp = AddRow(list, new BitmapImage(new Uri("/SkinBlueGreen;component/Images/收藏夹文件夹.png", UriKind.Relative)), text, path);
            wp.MouseEnter += (s, e) =>
            {
                favTimer.Stop();
                int top = (int)(wp.TransformToAncestor(list).Transform(new Point(0, 0)).Y + list.Top);
                if (list.Left + list.Width * 2 >= System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width)
                    FavorShow(top, (int)(list.Left - list.Width), wp.Uid);
                else
                    FavorShow(top, (int)(list.Left + list.Width), wp.Uid);
            };
            wp.MouseLeave += (s, e) =>
            {
                if (fav != null)
                    favTimer.Start();
            };
        }

        private static WrapPanel AddRow(FavoritesImg list, ImageSource icon, string text, string uid)
        {
            WrapPanel wp = new WrapPanel();
            wp.Background = new SolidColorBrush(Register.ToColor("#00FFFFFF"));
            wp.VerticalAlignment = VerticalAlignment.Center;
            wp.ItemHeight = 25;
            wp.Margin = new Thickness(5, 0, 0, 0);
            wp.Uid = uid;
            wp.ToolTip = text;
            Image img = new Image();
            img.Source = icon;
            img.Width = 16;
            img.Height = 16;
            img.Margin = new Thickness(0, 0, 5, 0);
            wp.Children.Add(img);
            TextBlock t = new TextBlock();
            t.Text = text;
            t.VerticalAlignment = VerticalAlignment.Center;
            t.Margin = new Thickness(2, 0, 0, 0);
            t.Width = 280;
            t.TextTrimming = TextTrimming.CharacterEllipsis;
            wp.Children.Add(t);
            list.Height += 25;
            list.Favorites_ListBox.Items.Add(wp);
            return wp;
        }
    }
}
