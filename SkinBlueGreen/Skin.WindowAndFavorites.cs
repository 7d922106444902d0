/*
 * Event handlers for a skin user control inside the window held in Register._window. They move
 * canvas elements and the host window, set the maximized height and the search-engine icon on
 * load, reflow favourites between the visible bar and an overflow list when the bar resizes, and
 * close a tab on double-click. The favourites handlers share FavoriteWidth and overflowFavorites.
 * SkinUC_Loaded fills both first, so the resize handler has data to work on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Media;
using System.Windows.Forms;
using SkinBlueGreen.Controls;

namespace SkinBlueGreen
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 控件的拖动
        /// </summary>
        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // The thumb sits two visual levels below the element placed on the canvas, so the
            // grandparent is the one that gets moved.
            UIElement element = sender as UIElement;
            element = VisualTreeHelper.GetParent(element) as UIElement;
            element = VisualTreeHelper.GetParent(element) as UIElement;
            Canvas.SetLeft(element, Canvas.GetLeft(element) + e.HorizontalChange);
            Canvas.SetTop(element, Canvas.GetTop(element) + e.VerticalChange);
        }

        /// <summary>
        /// 控件定位到窗口中间
        /// </summary>
        /// <param name="bor"></param>
        private void FenestellaPosition(Border bor)
        {
            // Uses the border's set Width and Height, not its actual size; a 1000-wide control and
            // a 300-wide border give a left of 350.
            Canvas.SetLeft(bor, this.ActualWidth / 2 - bor.Width / 2);
            Canvas.SetTop(bor, this.ActualHeight / 2 - bor.Height / 2);
        }

        /// <summary>
        /// 窗口最大最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowsMobile_Bor_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click toggles between maximized and normal; any other press starts a window
            // drag.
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
                // Capture is released first so Windows can take over the mouse and move the host
                // window while the button is held.
                ReleaseCapture();
                SendMessage(new WindowInteropHelper(Register._window).Handle, WM_SYSCOMMAND, 0xF012, 0);
            }
        }

        /// <summary>
        /// 加载皮肤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkinUC_Loaded(object sender, RoutedEventArgs e)
        {                          
            // The taskbar's top edge is used as the maximized height, so a taskbar at the bottom
            // of a 1080-high screen with a 40-high bar gives 1040. A taskbar at the top or on a
            // side has its top edge at 0, so the working area's height is used instead. When the
            // flag is true, twice the resize border thickness is added.
            IntPtr hwnd = FindWindow("Shell_TrayWnd", 0);
            RECT rct = new RECT();
            try
            {
                GetWindowRect(hwnd, ref rct);
                if (rct.Top <= 0) { rct.Top = Screen.PrimaryScreen.WorkingArea.Height; }
                //底栏存在
                if (Register.SkinCheek == true)
                    Register._window.MaxHeight = rct.Top + SystemInformation.HorizontalResizeBorderThickness * 2;
                else 
                    Register._window.MaxHeight = rct.Top;
            }
            catch (Exception ex)
            {
                // A failure here is only shown in a message box, and the rest of the loading still
                // runs.
                System.Windows.MessageBox.Show(ex.Message);
            }

            if (Register._window.WindowState == WindowState.Maximized)
            {
                // A maximized window gets a 6-unit margin on the left, top and right.
                this.Margin = new Thickness(6, 6, 6, 0);
            }

            // The icon file is named after the configured engine source, and the Uid keeps the
            // engine address for later use.
            EngineClassification_Img.Source = new BitmapImage(new Uri(string.Format("Images/{0}.ico", Register.conf.EngineSource), UriKind.Relative));
            EngineClassification_Img.Uid = Register.conf.EngineDddress;

            // GetFolders fills the bar and the overflow list. The returned width is what the
            // resize handler compares with the bar's actual width.
            FavoriteWidth = SkinPublic.GetFolders(Favorites_Wp, null, overflowFavorites);

            // The window is notified only after the skin's setup above is done.
            Register._window.SkinLoaded();
        }

        /// <summary>
        /// 收藏夹的大小改变时收藏夹项目的移动
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Favorites_Bor_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Border FavoritesBor = sender as Border;
            if (FavoriteWidth == 0)
                return;
            // Only one favourite moves per size change. For example, a 700-wide bar with 590 in
            // use leaves 110, so one item comes back from overflow.
            double remain = FavoritesBor.ActualWidth - FavoriteWidth;
            if (remain >= 100)
            {
                if (overflowFavorites.Count == 0)
                    return;
                
                // The front of the overflow list is the item that left the bar most recently, so
                // items return in the order they left.
                WrapPanel wp = overflowFavorites[0];
                overflowFavorites.Remove(wp);
                // Inserted before the last child, which is the overflow arrow while any favourites
                // are in overflow.
                Favorites_Wp.Children.Insert(Favorites_Wp.Children.Count - 1, wp);
                Favorites_Wp.UpdateLayout();

                TextBlock FavoritesName_Text = wp.Children[1] as TextBlock;
                // The name is measured untrimmed and then capped at 60, undoing the 250-wide
                // ellipsis style it had in the overflow list.
                FavoritesName_Text.TextTrimming = TextTrimming.None;
                FavoritesName_Text.Width = double.NaN;
                FavoritesName_Text.UpdateLayout();
                if (FavoritesName_Text.ActualWidth > 60)
                {
                    FavoritesName_Text.Width = 60;
                }

                Favorites_Wp.UpdateLayout();

                // The extra 10 matches the 10 subtracted when an item moves out, so the running
                // width stays balanced.
                FavoriteWidth = FavoriteWidth + wp.ActualWidth + 10;

                if (overflowFavorites.Count == 0)
                {
                    // Once nothing is left in overflow, the arrow is no longer needed and is
                    // removed.
                    Image img = Favorites_Wp.Children[Favorites_Wp.Children.Count - 1] as Image;
                    if (img != null)
                    {
                        Favorites_Wp.Children.Remove(img);
                    }
                }
            }
            else if (Favorites_Wp.ActualHeight >= 20)
            {
                // The last favourite, whether or not the overflow arrow follows it yet.
                WrapPanel wp = Favorites_Wp.Children.OfType<WrapPanel>().Last();
                Favorites_Wp.Children.Remove(wp);
                Favorites_Wp.UpdateLayout();

                
                TextBlock FavoritesName_Text = wp.Children[1] as TextBlock;
                // Overflowed names get a wider, ellipsis-trimmed label for display in the overflow
                // list.
                FavoritesName_Text.TextTrimming = TextTrimming.CharacterEllipsis;
                FavoritesName_Text.Width = 250;


                overflowFavorites.Insert(0, wp);

                FavoriteWidth = FavoriteWidth - wp.ActualWidth - 10;
            }

            // The arrow is added only when something is in overflow and the last child is not
            // already an image, so it is never duplicated.
            if (overflowFavorites.Count > 0 && !(Favorites_Wp.Children[Favorites_Wp.Children.Count - 1] is Image))
            {
                Image FavoritesDown_Img = new Image();
                FavoritesDown_Img.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                FavoritesDown_Img.VerticalAlignment = VerticalAlignment.Center;
                FavoritesDown_Img.Source = new BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));
                FavoritesDown_Img.Width = 7;
                FavoritesDown_Img.Height = 11;
                FavoritesDown_Img.Margin = new Thickness(5, 0, 0, 0);
                FavoritesDown_Img.MouseLeftButtonUp += (s, args) =>
                {                                       
                    // Clicking the arrow opens the list of overflowed favourites.
                    SkinPublic.ShowOverflow(Favorites_Wp, overflowFavorites);
                };
                FavoritesDown_Img.MouseEnter += (s, args) =>
                {
                    // Hovering swaps in the second arrow image, and leaving restores the first.
                    FavoritesDown_Img.Source = new BitmapImage(new Uri("Images/收藏夹箭头2.png", UriKind.Relative));
                };
                FavoritesDown_Img.MouseLeave += (s, args) =>
                {
                    FavoritesDown_Img.Source = new BitmapImage(new Uri("Images/收藏夹箭头1.png", UriKind.Relative));
                };
                Favorites_Wp.Children.Add(FavoritesDown_Img);
            }
        }
      

        /// <summary>
        /// 多标签的关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void TagBor_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Double-click closing only happens when the configuration allows it.
            if (e.ClickCount == 2 && Register.conf.TagLeftDoubleClick)
            {
                //只剩一个标签
                if (TagSet_Grid.Children.Count <= 3)
                    return;
                Border TagBor = sender as Border;
                // The clicked border's Uid finds the tab's outer border through its registered
                // name.
                Border TargetBor = TagSet_Grid.FindName("TagOuter_Bor" + TagBor.Uid) as Border;
                if (TargetBor.Uid == Register.WebId)
                {
                    // The active tab's index is taken before removal, because IndexOf would no
                    // longer find it afterwards.
                    TagShift(TagSet_Grid.Children.IndexOf(TargetBor));
                }
                TagSet_Grid.Children.Remove(TargetBor);
                // Once one is removed, the remaining tabs are re-sized.
                TagZoom();

                Register._window.TagClose(TargetBor.Uid);
                // Every name registered for this Uid is released, since registering a name that is
                // still in use throws.
                TagSet_Grid.UnregisterName("TagOuter_Bor" + TargetBor.Uid);               
                TagSet_Grid.UnregisterName("Tag_Bor" + TargetBor.Uid);
                TagSet_Grid.UnregisterName("TagCentre_Img" + TargetBor.Uid);
                TagSet_Grid.UnregisterName("TagLeft_Img" + TargetBor.Uid);
                TagSet_Grid.UnregisterName("TagRight_Img" + TargetBor.Uid);
                TagSet_Grid.UnregisterName("WebLogo" + TargetBor.Uid);
                TagSet_Grid.UnregisterName("Tag_Text" + TargetBor.Uid);
                TagSet_Grid.UnregisterName("Tag_Esc" + TargetBor.Uid);
            }
        }
    }
}
