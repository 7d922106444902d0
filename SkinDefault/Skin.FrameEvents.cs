/*
 * Handles the skin's frame events. A double right-click on the tab strip either opens a new tab or
 * toggles the window between maximized and normal, depending on configuration. Each navigation is
 * held back while the control fades out, replayed on Multifunctional_Frame, and then faded back
 * in. Menu items show or hide the favorites bar and the search bar, adjust the layout, and persist
 * the choice to Conf\Configure.ini. Other handlers manage double-click selection in the address
 * and search boxes and close a tab on right-button release. Shared state comes from the static
 * Register members conf, _window and WebId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using Microsoft.Win32;
using SkinDefault.Controls;
using System.Data.SqlServerCe;
using System.Web;
namespace SkinDefault
{
    /// <summary>
    /// Interaction logic for Skin.xaml
    /// </summary>
    public partial class Skin : UserControl
    {
        /// <summary>
        /// The navigation held back while the page fades, and whether the next one goes straight through.
        /// </summary>
        private bool _allowDirectNavigation;
        private NavigatingCancelEventArgs _navArgs;

        /// <summary>
        /// Double-click state of the address box and of the search box (see their handlers).
        /// </summary>
        private bool URL_TextBool = true;
        private bool SearchContent_TextBool = true;
        /// <summary>
        /// Starts true, so the first double-click on the search box clears its text instead of
        /// selecting it.
        /// </summary>
        private bool SearchContent_TextFirst = true;

        #region 框架事件
        
        #region 导航栏隐藏按钮

        private void TagAdd_Wrap_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                // TitlePanelRightDoubleClick picks the action: 1 opens a new tab and 2 toggles
                // maximize. Any other value does nothing.
                switch ((int)Convert.ToInt32(Register.conf.TitlePanelRightDoubleClick))
                {
                    case 1:
                        // NewTag picks the kind of tab: 1 opens the window's home page, and 2
                        // opens a blank tab that shows the RecommendedCard page in
                        // Multifunctional_Frame. Other values do nothing.
                        switch ((int)Register.conf.NewTag)
                        {
                            case 1:
                                Register._window.TagAdd(Register._window.con.Home);
                                break;
                            case 2:
                                Image webLogo = new Image();
                                webLogo.Source = new BitmapImage(new Uri("Images/WebLogo.png", UriKind.Relative));
                                // Tab id is "_jiugongge_" plus the current time in ticks, so no two
                                // tabs share it.
                                var tagId = "_jiugongge_" + DateTime.Now.Ticks;
                                Register.RegAddTag(tagId, "新建标签", webLogo);
                                // Register.WebId is read after RegAddTag has run, and whatever tab
                                // it then names is collapsed before the card page is shown.
                                Register._window.CollapsedTag(Register.WebId);
                                Multifunctional_Frame.Visibility = Visibility.Visible;
                                Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/RecommendedCard.xaml", UriKind.Relative);
                                Register._window.SetTag("新建标签", tagId, webLogo);
                                break;
                        }
                        break;
                    case 2:
                        if (Register._window.WindowState == WindowState.Maximized)
                        {
                            Register._window.WindowState = WindowState.Normal;
                        }
                        else
                        {
                            Register._window.WindowState = WindowState.Maximized;
                        }
                        break;
                }
            }
        }

        #endregion

        #region 导航窗口转换事件

        void NavigationWindow_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // Without content there is nothing to fade, so the navigation proceeds at once. It
            // also proceeds when the previous fade-out has just allowed it.
            if (Content != null && !_allowDirectNavigation)
            {
                e.Cancel = true;
                // Kept so FadeOutCompleted can replay the same navigation once the fade ends.
                _navArgs = e;
                // Clicks are blocked while the page is dimmed and the real navigation has not
                // started.
                IsHitTestVisible = false;
                // Animates from the current opacity down to 0.3 over 300 ms. Completion triggers
                // the replay.
                DoubleAnimation anim = new DoubleAnimation(0.3, new Duration(TimeSpan.FromMilliseconds(300)));
                anim.Completed += new EventHandler(FadeOutCompleted);
                BeginAnimation(UIElement.OpacityProperty, anim);
            }

            // Reset on every call, so only one navigation after a fade bypasses the interception.
            _allowDirectNavigation = false;
        }

        /// <summary>
        /// The sender is the animation's clock, and the handler is detached from it here before the
        /// rest runs.
        /// </summary>
        private void FadeOutCompleted(object sender, EventArgs e)
        {
            (sender as AnimationClock).Completed -= new EventHandler(FadeOutCompleted);
            IsHitTestVisible = true;
            // Set before replaying, so the replayed navigation is not cancelled again if it
            // reaches NavigationWindow_Navigating.
            _allowDirectNavigation = true;

            switch (_navArgs.NavigationMode)
            {
                case NavigationMode.New:
                    // A null Uri means the navigation targeted an object, so the content itself is
                    // navigated to.
                    if (_navArgs.Uri == null)
                    {
                        Multifunctional_Frame.Navigate(_navArgs.Content);
                    }
                    else
                    {
                        Multifunctional_Frame.Navigate(_navArgs.Uri);
                    }
                    break;

                case NavigationMode.Back:
                    Multifunctional_Frame.GoBack();
                    break;

                case NavigationMode.Forward:
                    Multifunctional_Frame.GoForward();
                    break;

                case NavigationMode.Refresh:
                    Multifunctional_Frame.Refresh();
                    break;
            }

            // The fade-in is queued at Loaded priority, behind higher-priority dispatcher work
            // such as rendering. It raises opacity from 0.3 back to 1 over 200 ms.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new ThreadStart(delegate
            {
                DoubleAnimation anim = new DoubleAnimation(1, new Duration(TimeSpan.FromMilliseconds(200)));
                this.BeginAnimation(UIElement.OpacityProperty, anim);
            }));
        }
        #endregion

        #region 菜单栏按钮

        private void Men_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            // Menu items are told apart by their Name, and unmatched names are ignored.
            switch (mi.Name)
            {
                case "FavoritesBar_Men":
                    if (Favorites_Bor.Visibility == Visibility.Visible)
                    {
                        Favorites_Bor.Visibility = Visibility.Hidden;
                        // Hiding shrinks grid by 25 and raises the frame's top margin by 23. The
                        // show branch adds the same amounts back, so repeated toggles return to
                        // the starting layout. For example, a grid of 100 becomes 75 and then 100
                        // again.
                        grid.Height -= 25;
                        var frameMargin = Multifunctional_Frame.Margin;
                        frameMargin.Top -= 23;
                        Multifunctional_Frame.Margin = frameMargin;
                        mi.Header = "显示收藏栏";
                        Image icon = new Image();
                        icon.Source = new BitmapImage(new Uri("Images/显示收藏栏.png", UriKind.Relative));
                        mi.Icon = icon;
                        // Stores "false" under section Configure, key CollectionColumnState. The
                        // show branch stores "true".
                        Register.IniWriteValue("Configure", "CollectionColumnState", "false", @"Conf\Configure.ini");
                    }
                    else
                    {
                        Favorites_Bor.Visibility = Visibility.Visible;
                        grid.Height += 25;
                        var frameMargin = Multifunctional_Frame.Margin;
                        frameMargin.Top += 23;
                        Multifunctional_Frame.Margin = frameMargin;
                        mi.Header = "隐藏收藏栏";
                        Image icon = new Image();
                        icon.Source = new BitmapImage(new Uri("Images/隐藏收藏栏.png", UriKind.Relative));
                        mi.Icon = icon;
                        Register.IniWriteValue("Configure", "CollectionColumnState", "true", @"Conf\Configure.ini");
                    }
                    // Tab height follows the new grid height in both branches.
                    Register._window.SetTagHeight((int)grid.Height);
                    break;
                case "SearchBar_Men":
                    if (SearchBar_Bor.Visibility == Visibility.Visible)
                    {
                        SearchBar_Bor.Visibility = Visibility.Hidden;
                        var urlBarMargin = WebUrl_Bor.Margin;
                        var searchBarMargin = SearchBar_Bor.Margin;
                        // The address bar's right margin takes the search bar's right margin, so
                        // it stretches over the freed space.
                        urlBarMargin.Right = searchBarMargin.Right;
                        WebUrl_Bor.Margin = urlBarMargin;
                        mi.Header = "显示搜索栏";
                        Image icon = new Image();
                        icon.Source = new BitmapImage(new Uri("Images/显示搜索栏.png", UriKind.Relative));
                        mi.Icon = icon;
                        Register.IniWriteValue("Configure", "SearchBarState", "false", @"Conf\Configure.ini");
                    }
                    else
                    {
                        SearchBar_Bor.Visibility = Visibility.Visible;
                        var urlBarMargin = WebUrl_Bor.Margin;
                        // Leaves room for the search bar plus a 5-pixel gap. For example, a margin
                        // of 10 and a width of 200 give 215. ActualWidth is still valid here
                        // because Hidden keeps the element's layout space.
                        urlBarMargin.Right = SearchBar_Bor.Margin.Right + SearchBar_Bor.ActualWidth + 5;
                        WebUrl_Bor.Margin = urlBarMargin;
                        mi.Header = "隐藏搜索栏";
                        Image icon = new Image();
                        icon.Source = new BitmapImage(new Uri("Images/隐藏搜索栏.png", UriKind.Relative));
                        mi.Icon = icon;
                        Register.IniWriteValue("Configure", "SearchBarState", "true", @"Conf\Configure.ini");
                    }
                    break;

            }
        }

        #endregion

        #region 地址栏

        private void URL_Text_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks alternate: one selects the whole address, and the next only flips the
            // flag back, leaving the default double-click selection.
            if (URL_TextBool)
            {
                URL_Text.SelectionStart = 0;
                URL_Text.SelectionLength = URL_Text.Text.Length;
                URL_TextBool = false;
            }
            else
            {
                URL_TextBool = true;
            }
        }

        private void SearchContent_Text_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // After the first clearing, the search box alternates between select-all and default
            // behavior, like the address box.
            if (SearchContent_TextFirst)
            {
                SearchContent_Text.Text = "";
                SearchContent_TextFirst = false;
            }
            else if (SearchContent_TextBool)
            {
                SearchContent_Text.SelectionStart = 0;
                SearchContent_Text.SelectionLength = SearchContent_Text.Text.Length;
                SearchContent_TextBool = false;
            }
            else
            {
                SearchContent_TextBool = true;
            }
        }
        #endregion

        #region 文档标签右键单击事件
        /// <summary>
        /// 文档标签鼠标右键单击事件
        /// </summary>
        internal void TagBor_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Closing by right-click happens only when the TagClickRight setting is on.
            if (Register.conf.TagClickRight)
            {
                // At three or fewer children in TagSet_Grid, nothing is closed.
                if (TagSet_Grid.Children.Count <= 3) return;
                Border tagBor = sender as Border;
                // The clicked element's Uid locates the tab's outer border through its registered
                // name.
                Border selectBor = TagSet_Grid.FindName("TagOuter_Bor" + tagBor.Uid) as Border;
                // If the tab being closed is the current one, TagShift gets its index while it is
                // still in the grid.
                if (selectBor.Uid == Register.WebId)
                {
                    TagShift(TagSet_Grid.Children.IndexOf(selectBor));
                }
                TagSet_Grid.Children.Remove(selectBor);
                TagZoom();
                // The window is told to close the tab with the same Uid after it leaves the strip
                // and TagZoom has run.
                Register._window.TagClose(selectBor.Uid);
                // Names stay in the namescope after the element is removed. Unregistering all
                // eight per-tab names lets the same names be registered again.
                TagSet_Grid.UnregisterName("TagOuter_Bor" + selectBor.Uid);
                TagSet_Grid.UnregisterName("Tag_Bor" + selectBor.Uid);
                TagSet_Grid.UnregisterName("TagCentre_Img" + selectBor.Uid);
                TagSet_Grid.UnregisterName("TagLeft_Img" + selectBor.Uid);
                TagSet_Grid.UnregisterName("TagRight_Img" + selectBor.Uid);
                TagSet_Grid.UnregisterName("WebLogo" + selectBor.Uid);
                TagSet_Grid.UnregisterName("Tag_Text" + selectBor.Uid);
                TagSet_Grid.UnregisterName("Tag_Esc" + selectBor.Uid);
            }
        }
        #endregion

        #region 主网页界面事件

        private void Multifunctional_Frame_LoadCompleted(object sender, NavigationEventArgs e)
        {

        }
        #endregion

        #endregion
    }
}
