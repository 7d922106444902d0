/*
 * Holds the Skin control's constructor, its input-state fields and Win32 declarations, plus the
 * handlers for hover pictures, selecting a tab and closing a tab. The constructor publishes the
 * instance as Register.skin, which the other code reaches through Register. Each tab's border
 * carries its id in Uid and its parts are registered as names built from a prefix plus that id.
 * Selecting a tab updates Register.WebId after SetUpTag has seen the old value. Closing a tab
 * removes it and unregisters those names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using SkinBlueGreen.Controls;

namespace SkinBlueGreen
{
    /// <summary>
    /// Skin.xaml 的交互逻辑：构造函数、状态字段、Win32声明与标签的选中、关闭
    /// </summary>
    public partial class Skin : UserControl
    {
        /// <summary>
        /// 双击地址栏、搜索栏时是否全选；第一次双击搜索栏只清空
        /// </summary>
        private bool URL_TextBool = true;
        private bool SearchContent_TextBool = true;
        private bool SearchContent_TextFirst = true;

        /// <summary>
        /// 框架导航淡出时暂存的导航，及重放时放行的标记
        /// </summary>
        private bool _allowDirectNavigation;
        private NavigatingCancelEventArgs _navArgs;

        /// <summary>
        /// 收藏栏上项目占用的宽度，及放不下的项目
        /// </summary>
        private double FavoriteWidth;
        private List<WrapPanel> overflowFavorites = new List<WrapPanel>();

        /// <summary>
        /// The main window creates the skin by reflection; every tab the Register builds is bound
        /// to this instance.
        /// </summary>
        public Skin()
        {
            // ConnectLayoutEvents runs after InitializeComponent, once the named XAML elements
            // exist, and Register.skin is set only after both are done.
            InitializeComponent();
            ConnectLayoutEvents();
            Register.skin = this;
        }

        #region Win32
        private const int WM_SYSCOMMAND = 0x0112;

        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Called with 0 for the window name, passed as a null pointer.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, [MarshalAs(UnmanagedType.SysInt)] int lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

        /// <summary>
        /// Sequential layout matches the Win32 RECT so GetWindowRect can fill it by reference with
        /// the window's screen edges.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        #endregion

        /// <summary>
        /// Hover pictures: "Images/<name>2.png", the twin of the "1" picture Image_MouseLeave
        /// restores; any other image is a tab's close button.
        /// </summary>
        private static readonly Dictionary<string, string> HoverImages = new Dictionary<string, string>
        {
            { "Esc_Img", "关闭" }, { "Max_Img", "最大" }, { "Mix_Img", "最小" }, { "Skin_Img", "皮肤" }, { "SetUp_Img", "设置" },
            { "WebBack_Img", "后退" }, { "WebGoForward_Img", "前进" }, { "Webundo_Img", "撤消" }, { "History_Img", "下拉" },
            { "WebRenovate_Img", "刷新" }, { "WebAccess_Img", "访问" }, { "WebSearch_Img", "搜索" }, { "Download_Img", "下载" },
            { "Favorite_Img", "收藏" }, { "WebHome_Img", "主页" }, { "TagAdd_Img", "标签加号" }, { "Search_Img", "搜索" },
            { "Head_Img", "LOGO" }, { "JunctionCenter_Img", "中心站" }, { "Expand_Img", "扩展" }
        };

        internal void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            Image img = sender as Image;
            string picture;
            // Names missing from the map are tab close buttons and get the "标签关闭" picture.
            // Example: "Max_Img" loads "Images/最大2.png".
            if (!HoverImages.TryGetValue(img.Name, out picture))
            {
                picture = "标签关闭";
            }
            img.Source = new BitmapImage(new Uri("Images/" + picture + "2.png", UriKind.Relative));
        }

        /// <summary>
        /// 单击标签：选中它，显示它的网页，或它在框架里的页面（推荐名片、设置、皮肤设置）
        /// </summary>
        internal void TagBor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The tab border's Uid is the tab id. Clicking the tab that is already selected
            // returns without reselecting or reloading anything.
            string webId = (sender as Border).Uid;
            if (webId == Register.WebId)
            {
                return;
            }
            // SetUpTag must receive the previous id before Register.WebId is replaced.
            SetUpTag(Register.WebId, webId);
            Register.WebId = webId;
            // Built-in page ids start with '_', so "_SyvoniaSheZhi" splits into "" and
            // "SyvoniaSheZhi", and parts[1] names the page. An id without '_' is a web tab and is
            // activated in the main window. An underscore id that is not one of the three known
            // pages only changes the selection.
            string[] parts = webId.Split('_');
            if (parts.Length < 2)
            {
                Register._window.TagActive(webId);
                return;
            }
            string page = parts[1] == "jiugongge" ? "RecommendedCard" : parts[1] == "SyvoniaSheZhi" ? "SetUp" : parts[1] == "PifuSheZzhi" ? "SkinSet" : null;
            if (page != null)
            {
                // The main window collapses its tab content before the frame is shown over it with
                // the mapped page.
                Register._window.CollapsedTag(webId);
                Multifunctional_Frame.Visibility = Visibility.Visible;
                Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/" + page + ".xaml", UriKind.Relative);
            }
        }

        /// <summary>
        /// 标签的关闭按钮：与双击、右键关闭相同，最后一个标签不关闭
        /// </summary>
        internal void TagEsc_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (TagSet_Grid.Children.Count <= 3)
                return;
            // The close image shares its tab's id through Uid.
            string webId = (sender as Image).Uid;
            Border TargetBor = TagSet_Grid.FindName("TagOuter_Bor" + webId) as Border;
            // Switch away first, while the closing tab still has its index.
            if (webId == Register.WebId)
                TagShift(TagSet_Grid.Children.IndexOf(TargetBor));
            TagSet_Grid.Children.Remove(TargetBor);
            // TagZoom runs after the border has left the grid and before the main window drops the
            // tab.
            TagZoom();
            Register._window.TagClose(webId);
            // Every part registered for the tab is unregistered, so a later tab that reuses this
            // id can register the same names again. A WPF name scope rejects a name that is
            // already registered.
            foreach (string part in new string[] { "TagOuter_Bor", "Tag_Bor", "TagCentre_Img", "TagLeft_Img", "TagRight_Img", "WebLogo", "Tag_Text", "Tag_Esc" })
            {
                TagSet_Grid.UnregisterName(part + webId);
            }
        }
    }
}
