/*
 * Provides the skin's window chrome, its favourites bar and tab closing. Panels on a canvas can be
 * dragged or centred, and the title bar maximises, restores or moves the host window. On load, the
 * window's maximum height is fitted to the taskbar. SkinPublic.GetFolders fills the favourites bar
 * and overflowFavorites, and returns their width into FavoriteWidth. The size-changed handler then
 * moves one favourite at a time between the bar and that list, keeps FavoriteWidth in step, and
 * shows an arrow image at the end of the bar while anything overflows. Closing a tab removes its
 * header and unregisters the names that were registered under its id in TagSet_Grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using SkinDefault.Controls;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace SkinDefault
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin : UserControl
    {
        /// <summary>
        /// Width the favourites take on the bar, and the favourites moved off it into the overflow list.
        /// </summary>
        private double FavoriteWidth;
        private List<WrapPanel> overflowFavorites = new List<WrapPanel>();

        #region 界面的拖动
        /// <summary>
        /// Moves the thumb's grandparent, not the thumb itself, by the drag delta on its canvas.
        /// </summary>
        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {

            UIElement element = sender as UIElement;

            element = VisualTreeHelper.GetParent(element) as UIElement;

            element = VisualTreeHelper.GetParent(element) as UIElement;

            Canvas.SetLeft(element, Canvas.GetLeft(element) + e.HorizontalChange);

            Canvas.SetTop(element, Canvas.GetTop(element) + e.VerticalChange);

        }
        /// <summary>
        /// Centres the border in this control using its explicit Width and Height, so a border
        /// without them set gets a NaN position.
        /// </summary>
        private void FenestellaPosition(Border bor)
        {
            //窗口位置始终和父级窗口的中心位置一样
            Canvas.SetLeft(bor, ActualWidth / 2 - bor.Width / 2);
            Canvas.SetTop(bor, ActualHeight / 2 - bor.Height / 2);
        }

        #endregion

        //窗口标题栏
        private void WindowsMobile_Bor_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click toggles between maximised and normal, and a single press starts a
            // window move.
            if (e.ClickCount == 2)
            {
                if (Register._window.WindowState == WindowState.Normal)
                {
                    Register._window.WindowState = WindowState.Maximized;
                }
                else
                {
                    Register._window.WindowState = WindowState.Normal;
                }
            }
            else
            {
                //拖动主界面
                ReleaseCapture();
                // Mouse capture is released first so the system, rather than this control, handles
                // the pointer once the message reaches the window handle.
                SendMessage(new WindowInteropHelper(Register._window).Handle, WM_SYSCOMMAND, 0xF012, 0);
            }
        }

        private void SkinUC_Loaded(object sender, RoutedEventArgs e)
        {

            //查找系统任务栏窗口
            IntPtr vTaskBar = FindWindow("Shell_TrayWnd", 0);
            RECT windowRect = new RECT();

            try
            {
                // When the taskbar's top edge is 0 or less, its top cannot serve as a height
                // limit, so the primary screen's working-area height is used instead.
                GetWindowRect(vTaskBar, ref windowRect);
                //任务栏在顶部或侧边时上沿为0，改用工作区高度
                if (windowRect.Top <= 0) { windowRect.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height; }
                // With SkinCheek set, the limit is widened by twice the resize border thickness.
                if (Register.SkinCheek)
                {
                    Register._window.MaxHeight = windowRect.Top + System.Windows.Forms.SystemInformation.HorizontalResizeBorderThickness * 2;
                }
                else
                {
                    Register._window.MaxHeight = windowRect.Top;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // A window that is already maximised at load gets a 6-pixel margin on the left, top
            // and right.
            if (Register._window.WindowState == WindowState.Maximized)
            {
                Margin = new Thickness(6, 6, 6, 0);
            }

            // The engine icon is chosen by the configured source name, and the image's Uid carries
            // the configured address.
            EngineClassification_Img.Source = new BitmapImage(new Uri(string.Format("Images/{0}.ico", Register.conf.EngineSource), UriKind.Relative));
            EngineClassification_Img.Uid = Register.conf.EngineDddress;

            // GetFolders fills the bar and the overflow list and returns the width the bar uses,
            // which the size handler adjusts from then on.
            FavoriteWidth = SkinPublic.GetFolders(Favorites_Wp, null, overflowFavorites);

            // Called last, once the skin's elements are set up.
            Register._window.SkinLoaded();
        }

        private void Favorites_Bor_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Border border = sender as Border;
            // A width of zero means no favourites have been measured, so the handler does nothing.
            if (FavoriteWidth == 0)
            {
                return;
            }
            // Free space on the bar: for example, a 700-wide border holding 580 of favourites
            // leaves 120, which is enough to bring one favourite back.
            double d = border.ActualWidth - FavoriteWidth;
            if (d >= 100)
            {
                if (overflowFavorites.Count==0)
                {
                    return;
                }
                WrapPanel wp = overflowFavorites[0];
                overflowFavorites.Remove(wp);
                // Inserting at Count - 1 relies on the arrow image being last, which holds
                // whenever overflowFavorites is non-empty.
                Favorites_Wp.Children.Insert(Favorites_Wp.Children.Count - 1, wp);
                Favorites_Wp.UpdateLayout();
                // The second child of a favourite is its caption, which is shown untrimmed on the
                // bar and capped at 60.
                TextBlock text = (wp.Children[1]) as TextBlock;
                text.TextTrimming = TextTrimming.None;
                text.Width = double.NaN;
                text.UpdateLayout();
                if (text.ActualWidth > 60)
                {
                    text.Width = 60;
                }
                Favorites_Wp.UpdateLayout();

                // The 10 covers the spacing around each favourite and must match the amount
                // subtracted when one is moved out.
                FavoriteWidth += wp.ActualWidth + 10;

                // Once nothing overflows, the trailing arrow image is removed.
                if (overflowFavorites.Count==0)
                {
                 Image img = (Favorites_Wp.Children[Favorites_Wp.Children.Count - 1]) as Image;
                   if (img!=null)
                   {
                     this.Favorites_Wp.Children.Remove(img);
                   }
                }
            }
            else if (Favorites_Wp.ActualHeight >= 20)
            {
                // The last favourite, whether or not the overflow arrow follows it yet. A panel
                // height of 20 or more means the bar has wrapped onto a second row.
                WrapPanel wp = this.Favorites_Wp.Children.OfType<WrapPanel>().Last();
                // The layout is updated after removal so that the panel's ActualWidth is settled
                // before it is subtracted below.
                Favorites_Wp.Children.Remove(wp);
                Favorites_Wp.UpdateLayout();
                TextBlock text = (wp.Children[1]) as TextBlock;
                // Overflowed captions get an ellipsis and a fixed 250 width for the drop-down
                // list.
                text.TextTrimming = TextTrimming.CharacterEllipsis;
                text.Width = 250;
                // Inserting at the front keeps the list in bar order, so the next widening
                // restores this favourite first.
                overflowFavorites.Insert(0, wp);

                FavoriteWidth -= wp.ActualWidth + 10;
            }

            if (overflowFavorites.Count > 0)
            {
             // The arrow is added only if the last child is not already an image, so it is never
             // added twice.
             if (!(this.Favorites_Wp.Children[Favorites_Wp.Children.Count - 1] is Image))
              {
                Image FavoritesDown_Img = new Image();
                FavoritesDown_Img.HorizontalAlignment = HorizontalAlignment.Left;
                FavoritesDown_Img.VerticalAlignment = VerticalAlignment.Center;
                FavoritesDown_Img.Source = new BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));
                FavoritesDown_Img.Width = 7;
                FavoritesDown_Img.Height = 11;
                FavoritesDown_Img.Margin = new Thickness(5, 0, 0, 0);
                FavoritesDown_Img.MouseLeftButtonUp += delegate
                {
                    // The click opens the overflow list, built from the user's Favorites folder.
                    SkinPublic.ShowOverflow(Favorites_Wp, overflowFavorites.Count, Environment.GetFolderPath(Environment.SpecialFolder.Favorites), overflowFavorites);
                };
                FavoritesDown_Img.MouseEnter += delegate
                {
                     // Hovering swaps between the two arrow images.
                     FavoritesDown_Img.Source = new BitmapImage(new Uri("Images/收藏夹箭头2.png", UriKind.Relative));
                };
                FavoritesDown_Img.MouseLeave += delegate
                {
                    FavoritesDown_Img.Source = new BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));
                };
               this.Favorites_Wp.Children.Add(FavoritesDown_Img);
              }
            }
        }
        #region 书签
        /// <summary>
        /// 双击标签事件
        /// </summary>
        internal void TagBor_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
            // Header double-clicks close the tab only when TagLeftDoubleClick is enabled in the
            // configuration.
            if (e.ClickCount == 2 && Register.conf.TagLeftDoubleClick)
            {
                TagEsc_MouseLeftButtonUp(sender, e);
            }
        }

        /// <summary>
        /// Closes a tab from its close image, or from its header on a double-click. Both carry the
        /// tab id in Uid.
        /// </summary>
        internal void TagEsc_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            {
                // No tab is closed while the grid holds three or fewer children.
                if (TagSet_Grid.Children.Count <= 3)
                {
                    return;
                }
                FrameworkElement bor = sender as FrameworkElement;
                Border tagHeader = TagSet_Grid.FindName("TagOuter_Bor" + bor.Uid) as Border;
                // For the active tab, TagShift runs before removal so the index it receives is
                // still the header's position.
                if (tagHeader.Uid == Register.WebId)
                {
                    TagShift(TagSet_Grid.Children.IndexOf(tagHeader));
                }
                TagSet_Grid.Children.Remove(tagHeader);
                TagZoom();
                // The window is told which id was closed after the header has left the grid and
                // the layout has been recomputed.
                Register._window.TagClose(tagHeader.Uid);
                // The tab's registered names are removed so that a later tab with the same id can
                // register them again without a duplicate-name error.
                TagSet_Grid.UnregisterName("TagOuter_Bor" + tagHeader.Uid);
                TagSet_Grid.UnregisterName("Tag_Bor" + tagHeader.Uid);
                TagSet_Grid.UnregisterName("TagCentre_Img" + tagHeader.Uid);
                TagSet_Grid.UnregisterName("TagLeft_Img" + tagHeader.Uid);
                TagSet_Grid.UnregisterName("TagRight_Img" + tagHeader.Uid);
                TagSet_Grid.UnregisterName("WebLogo" + tagHeader.Uid);
                TagSet_Grid.UnregisterName("Tag_Text" + tagHeader.Uid);
                TagSet_Grid.UnregisterName("Tag_Esc" + tagHeader.Uid);
            }
        }
        #endregion
    }
}
