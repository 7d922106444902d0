/*
 * Attaches the skin control's mouse, keyboard, text, size and navigation handlers to its named
 * elements. Elements in the same group share one handler. A recursive walk of the logical tree
 * then hooks every Thumb's drag event to Thumb_DragDelta. Every subscription uses +=, so
 * ConnectLayoutEvents should run once per control; a second call would fire each handler twice.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Navigation;

namespace SkinBlueGreen
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin : UserControl
    {
        /// <summary>
        /// 为界面上的控件绑定事件
        /// </summary>
        private void ConnectLayoutEvents()
        {
            // SkinUC is set to this instance before anything is attached, so the Loaded
            // subscription below lands on this same control.
            SkinUC = this;
            SkinUC.Loaded += new RoutedEventHandler(SkinUC_Loaded);
            Multifunctional_Frame.LoadCompleted += new LoadCompletedEventHandler(Multifunctional_Frame_LoadCompleted);
            WindowsMobile_Bor.MouseLeftButtonDown += new MouseButtonEventHandler(WindowsMobile_Bor_MouseLeftButtonDown);

            //菜单项
            FavoritesBar_Men.Click += new RoutedEventHandler(Men_Click);
            // Both menu items share Men_Click, so that handler can only tell them apart by its
            // sender.
            SearchBar_Men.Click += new RoutedEventHandler(Men_Click);

            //网址栏与搜索栏边框
            foreach (Border border in new Border[] { WebUrl_Bor, SearchBar_Bor })
            {
                // The address and search borders share one pair of hover handlers, which act on
                // whichever border raised the event.
                border.MouseEnter += new MouseEventHandler(Bor_MouseEnter);
                border.MouseLeave += new MouseEventHandler(Bor_MouseLeave);
            }

            //网址输入框
            URL_Text.MouseDoubleClick += new MouseButtonEventHandler(URL_Text_MouseDoubleClick);
            URL_Text.TextChanged += new TextChangedEventHandler(URL_Text_TextChanged);
            URL_Text.KeyUp += new KeyEventHandler(URL_Text_KeyUp);

            //搜索输入框
            SearchContent_Text.MouseDoubleClick += new MouseButtonEventHandler(SearchContent_Text_MouseDoubleClick);
            SearchContent_Text.KeyUp += new KeyEventHandler(SearchContent_Text_KeyUp);

            //可点击的图片按钮
            foreach (Image img in new Image[] { WebAccess_Img, WebRenovate_Img, History_Img, Search_Img, WebGoForward_Img, WebBack_Img, WebHome_Img, Favorite_Img, Webundo_Img, JunctionCenter_Img, Expand_Img })
            {
                // Images in this list get hover feedback and also a click through the shared
                // Img_ButtonUp.
                img.MouseEnter += new MouseEventHandler(Image_MouseEnter);
                img.MouseLeave += new MouseEventHandler(Image_MouseLeave);
                img.MouseLeftButtonUp += new MouseButtonEventHandler(Img_ButtonUp);
            }
            // Webundo_Img is also in the list above, so it reacts to both left and right button
            // release.
            Webundo_Img.MouseRightButtonUp += new MouseButtonEventHandler(Webundo_Img_MouseRightButtonUp);

            //只改变外观的图片按钮
            foreach (Image img in new Image[] { SetUp_Img, Skin_Img, Mix_Img, Max_Img, Esc_Img, Download_Img, Head_Img, TagAdd_Img })
            {
                // These images get only hover feedback here; TagAdd_Img alone gets its own click
                // handler on the next line.
                img.MouseEnter += new MouseEventHandler(Image_MouseEnter);
                img.MouseLeave += new MouseEventHandler(Image_MouseLeave);
            }
            TagAdd_Img.MouseLeftButtonUp += new MouseButtonEventHandler(TagAdd);

            //边框按钮
            foreach (Border border in new Border[] { EngineClassification_Bor, SetUp_Bor, Skin_Bor, Mix_Bor, Max_Bor, Esc_Bor, SaveWeb_Bor, PrintSettings_Bor, PrintPreview_Bor, PrintWeb_Bor, WebAttribute_Bor, HaoieOptions_Bor, Anenst_Bor, Feedback_Bor, QuickWeb_Bor, PluralityOfTheTags_YES, PluralityOfTheTags_NO })
            {
                // All seventeen borders route left-button release to the single Bor_ButtonUp
                // handler.
                border.MouseLeftButtonUp += new MouseButtonEventHandler(Bor_ButtonUp);
            }

            //标签栏与收藏栏
            TagSet_Grid.SizeChanged += new SizeChangedEventHandler(TagSet_Grid_SizeChanged);
            TagAdd_Wrap.MouseLeftButtonDown += new MouseButtonEventHandler(TagAdd_Wrap_MouseLeftButtonDown);
            TagAdd_Wrap.MouseRightButtonDown += new MouseButtonEventHandler(TagAdd_Wrap_MouseRightButtonDown);
            Favorites_Bor.SizeChanged += new SizeChangedEventHandler(Favorites_Bor_SizeChanged);

            //可拖动的弹窗标题栏
            QuickWebsite_Thumb.MouseDoubleClick += new MouseButtonEventHandler(QuickWebsite_Thumb_MouseDoubleClick);
            // The walk starts at this control, so only Thumbs in its own logical tree are hooked.
            AttachThumbDragDelta(this);
        }

        /// <summary>
        /// 为界面中所有拖动块绑定拖动事件
        /// </summary>
        /// <param name="parent"></param>
        private void AttachThumbDragDelta(DependencyObject parent)
        {
            // GetChildren yields logical children only, so Thumbs inside control templates are not
            // reached. It can also yield plain content objects.
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                Thumb dragThumb = child as Thumb;
                if (dragThumb != null)
                {
                    // Each Thumb is subscribed and then still recursed into below, so any nested
                    // Thumbs are hooked too.
                    dragThumb.DragDelta += new DragDeltaEventHandler(Thumb_DragDelta);
                }
                // Children that are not DependencyObjects, such as string content, fail this cast
                // and end the recursion on that branch.
                DependencyObject element = child as DependencyObject;
                if (element != null)
                {
                    AttachThumbDragDelta(element);
                }
            }
        }
    }
}
