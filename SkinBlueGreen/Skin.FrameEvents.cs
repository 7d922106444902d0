/*
 * Event handlers for the skin's user control. A click on a template grid sends a message to
 * another process. A right double-click on the tab strip opens a new tab or toggles maximize,
 * depending on configuration. Navigations are cancelled, faded out, replayed and faded back in.
 * Context-menu items show or hide the favorites and search bars and save that choice to an INI
 * file. Double-clicks on the URL and search boxes take turns selecting all text. Shared fields
 * keep state between calls: _navArgs, _allowDirectNavigation, URL_TextBool,
 * SearchContent_TextFirst and SearchContent_TextBool.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System;
using System.Web;

namespace SkinBlueGreen
{
    public partial class Skin : UserControl
    {
        #region 模板窗口
        private void Grid_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            Grid grid = sender as Grid;
            // The message is the prefix "LSJL," followed by the clicked grid's Uid, so a grid with
            // Uid "3" sends "LSJL,3".
            SkinPublic.SendMessageByProcess("LSJL," + grid.Uid);
        }
        #endregion

        private void TagAdd_Wrap_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double-click acts. TitlePanelRightDoubleClick 1 opens a new tab and 2 toggles
            // maximize; any other value does nothing.
            if (e.ClickCount == 2)
            {
                switch (Convert.ToInt32(Controls.Register.conf.TitlePanelRightDoubleClick))
                {
                    case 1:
                        // NewTag 1 adds a tab showing the window's Home. NewTag 2 builds a blank
                        // tab that shows the recommended-card page in Multifunctional_Frame. Any
                        // other value adds nothing.
                        switch ((int)Controls.Register.conf.NewTag)
                        {
                            case 1:    
                                Controls.Register._window.TagAdd(Controls.Register._window.con.Home);
                                break;
                            case 2:
                                #region 首页图标
                                Image webLogo = new Image();
                                webLogo.Source = new BitmapImage(new Uri("Images/WebLogo.png", UriKind.Relative));
                                #endregion
                                // The id ends in the current time in ticks, so no two tabs share it.
                                string tagId = "_jiugongge_" + DateTime.Now.Ticks;
                                // The new tag is registered first, then the tag named by WebId is
                                // collapsed, the frame is shown with its page, and SetTag gives
                                // the window the title, id and icon.
                                Controls.Register.RegAddTag(tagId, "新建标签", webLogo);
                                Controls.Register._window.CollapsedTag(Controls.Register.WebId);
                                Multifunctional_Frame.Visibility = Visibility.Visible;
                                Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/RecommendedCard.xaml", UriKind.Relative);
                                Controls.Register._window.SetTag("新建标签", tagId, webLogo);
                                break;
                        }
                        break;
                    case 2:
                        // Each qualifying double-click flips between Maximized and Normal. A
                        // Minimized window also goes to Maximized, because only Maximized takes
                        // the first branch.
                        if (Controls.Register._window.WindowState == WindowState.Maximized)
                        {
                            Controls.Register._window.WindowState = WindowState.Normal;
                        }
                        else
                        {
                            Controls.Register._window.WindowState = WindowState.Maximized;
                        }
                        break;
                }
            }
        }

        #region 窗体导航点击的特效
        private void NavigationWindow_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            //若this.Content值为空，则为首次加载，此时不执行动画
            if (this.Content != null && !_allowDirectNavigation)
            {
                // The navigation is cancelled and its arguments are kept in _navArgs, so
                // FadeOutCompleted can replay it once the fade to 0.3 opacity over 300 ms ends.
                // Hit testing is off until then, so clicks can't start another navigation
                // mid-fade.
                e.Cancel = true;
                _navArgs = e;
                this.IsHitTestVisible = false;
                //开始动画
                DoubleAnimation animation = new DoubleAnimation(0.3, new Duration(TimeSpan.FromMilliseconds(300)));
                animation.Completed += new EventHandler(FadeOutCompleted);
                this.BeginAnimation(UIElement.OpacityProperty, animation);

            }
            // The replayed navigation from FadeOutCompleted arrives with the flag true and passes
            // through uncancelled. Clearing the flag here means the next navigation gets the fade
            // again.
            _allowDirectNavigation = false;
        }
        private void FadeOutCompleted(object sender, EventArgs e)
        {
            (sender as AnimationClock).Completed -= new EventHandler(FadeOutCompleted);
            this.IsHitTestVisible = true;
            _allowDirectNavigation = true;
            // The stored navigation is replayed by its mode. A New navigation with no Uri goes to
            // the content object it carried; otherwise it goes to the Uri.
            switch (_navArgs.NavigationMode)
            {
                case NavigationMode.New:
                    if (_navArgs.Uri == null)
                    {
                        Multifunctional_Frame.Navigate(_navArgs.Content);
                    }
                    else {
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
            // The fade back to full opacity over 200 ms is queued at Loaded priority. It therefore
            // starts only after the dispatcher has handled pending work of higher priority, such
            // as the layout for the replayed navigation.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, (System.Threading.ThreadStart)delegate
            {
                DoubleAnimation animation = new DoubleAnimation(1, new Duration(TimeSpan.FromMilliseconds(200)));
                this.BeginAnimation(UIElement.OpacityProperty, animation);
            });
        }
        #endregion
        #region 右键导航菜单
        private void Men_Click(object sender, RoutedEventArgs e)
        {
            MenuItem men = sender as MenuItem;
            // The clicked menu item's Name picks the action. Names other than the two cases are
            // ignored.
            switch (men.Name)
            {
                case "FavoritesBar_Men":
                    if (Favorites_Bor.Visibility == Visibility.Visible)
                    {
                        #region 隐藏常用书签
                        Favorites_Bor.Visibility = Visibility.Collapsed;
                        // Hiding shrinks the grid by 25 and raises the frame's top margin by 23.
                        // Showing adds back exactly the same amounts, so repeated toggles don't
                        // drift. The choice is saved as "true" or "false" under
                        // Configure/CollectionColumnState.
                        grid.Height -= 25;
                        Thickness thickness = Multifunctional_Frame.Margin;
                        thickness.Top -= 23;
                        Multifunctional_Frame.Margin = thickness;
                        men.Header = "显示收藏栏";
                        Image image = new Image();
                        image.Source = new BitmapImage(new Uri("Images/显示收藏栏.png", UriKind.Relative));
                        men.Icon = image;
                        Controls.Register.IniWriteValue("Configure", "CollectionColumnState", "false", @"Conf\Configure.ini");
                        #endregion
                    }
                    else
                    {
                        #region 显示常用书签
                        Favorites_Bor.Visibility = Visibility.Visible;
                        grid.Height += 25; //支模板高度+
                        Thickness th = Multifunctional_Frame.Margin;//托管容器的顶部+
                        th.Top += 23;
                        Multifunctional_Frame.Margin = th;
                        men.Header = "隐藏收藏栏";
                        Image image = new Image();
                        image.Source = new BitmapImage(new Uri("Images/隐藏收藏栏.png", UriKind.Relative));
                        men.Icon = image;
                        Controls.Register.IniWriteValue("Configure", "CollectionColumnState", "true", @"Conf\Configure.ini");
                        #endregion
                    }
                    // The window gets the new grid height as an int after either branch, for
                    // example 100 before hiding becomes 75.
                    Controls.Register._window.SetTagHeight((int)grid.Height);
                    break;
                case "SearchBar_Men":
                    if (SearchBar_Bor.Visibility == Visibility.Visible)
                    {
                        #region 隐藏搜索栏
                        SearchBar_Bor.Visibility = Visibility.Collapsed;
                        Thickness th = WebUrl_Bor.Margin;
                        // With the search bar hidden, the URL box's right margin equals the bar's
                        // own right margin, so the URL box stretches over the freed space.
                        th.Right = SearchBar_Bor.Margin.Right;
                        WebUrl_Bor.Margin = th;//URL恢复默认长度
                        men.Header = "显示搜索栏";
                        Image image = new Image();
                        image.Source = new BitmapImage(new Uri("Images/显示搜索栏.png", UriKind.Relative));
                        men.Icon = image;
                        Controls.Register.IniWriteValue("Configure", "SearchBarState", "false", @"Conf\Configure.ini");
                        #endregion
                    }
                    else
                    {
                        #region 显示搜索栏
                        SearchBar_Bor.Visibility = Visibility.Visible;
                        Thickness th = WebUrl_Bor.Margin;
                        // Showing the bar leaves room for it plus a 5 gap. A bar right margin of
                        // 10 and width of 200 gives the URL box a right margin of 215.
                        th.Right = SearchBar_Bor.Margin.Right + SearchBar_Bor.ActualWidth + 5;
                        WebUrl_Bor.Margin = th;
                        men.Header = "隐藏搜索栏";
                        Image image = new Image();
                        image.Source = new BitmapImage(new Uri("Images/隐藏搜索栏.png", UriKind.Relative));
                        men.Icon = image;
                        Controls.Register.IniWriteValue("Configure", "SearchBarState", "true", @"Conf\Configure.ini");
                        #endregion
                    }
                    break;
            }
        }
        #endregion
        #region URL_Text点击事件
        private void URL_Text_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks take turns: one selects all text and clears the flag, the next only
            // sets it again. So every other double-click selects the whole URL.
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
        #endregion

        private void SearchContent_Text_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The first double-click only empties the search box. After that, a separate flag
            // makes double-clicks take turns selecting all text, as in the URL box.
            if (SearchContent_TextFirst)
            {
                SearchContent_Text.Text = "";
                SearchContent_TextFirst = false;
            }
            else
            {
                if (SearchContent_TextBool)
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
        }
    }
}
