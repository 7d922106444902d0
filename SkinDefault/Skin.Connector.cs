/*
 * Connects the Skin user control to the element tree described in skin.xaml. The constructor calls
 * InitializeComponent, which loads the markup at most once. While WPF parses that markup it calls
 * Connect with a numeric id for each element that has a name or an event. Connect stores the
 * element in the matching internal field and attaches its handlers. A few handlers serve many
 * elements: hover for images, click for images and borders, and drag for thumbs. Because the same
 * method is attached to many elements, the sender argument is the only thing that tells those
 * elements apart.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Data.SqlServerCe;
using System.Resources;
using System.Windows.Interop;
using Forms = System.Windows.Forms;

namespace SkinDefault
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Sets the skin up from Skin.xaml and registers it, since Register builds every tab on it.
        /// </summary>
        public Skin()
        {
            // Loading the markup first means Connect has assigned the fields and attached the
            // handlers before the control is handed to the registration on the next line. If the
            // two lines were swapped, the registration would receive a control whose element
            // fields are still null.
            InitializeComponent();
            // This is a plain assignment, so if more than one Skin is constructed, the most recent
            // one replaces the reference held there.
            Controls.Register.skin = this;
        }

        #region Skin.xaml 的元素
        /// <summary>
        /// Set at id 1 to the root of the markup, which is this control itself, so this field and
        /// this refer to the same object. It is the element that carries the Loaded handler.
        /// </summary>
        internal SkinDefault.Skin SkinUC;
        internal System.Windows.Controls.Grid G;
        /// <summary>
        /// The Frame wired at id 3 is the only element here that gets a navigation event,
        /// LoadCompleted, rather than an input or layout event.
        /// </summary>
        internal System.Windows.Controls.Frame Multifunctional_Frame;
        internal System.Windows.Controls.Grid grid;
        internal System.Windows.Controls.Image SkinCentre;
        internal System.Windows.Controls.Image SkinLeft;
        internal System.Windows.Controls.Image SkinRight;
        /// <summary>
        /// Wired at id 8 on left button down. It is the only Border here that reacts to a press
        /// rather than to a release.
        /// </summary>
        internal System.Windows.Controls.Border WindowsMobile_Bor;
        /// <summary>
        /// This menu item and SearchBar_Men share Men_Click. Any difference in what a click on each
        /// one does has to come from the sender that the handler receives.
        /// </summary>
        internal System.Windows.Controls.MenuItem FavoritesBar_Men;
        internal System.Windows.Controls.MenuItem SearchBar_Men;
        internal System.Windows.Controls.Border WebUrl_Bor;
        /// <summary>
        /// Id 12 delivers a SolidColorBrush, the one stored object that is a brush rather than a UI
        /// element. It gets no handler.
        /// </summary>
        internal System.Windows.Media.SolidColorBrush UrlOpacity;
        internal System.Windows.Controls.Grid UrlTextGrid;
        internal System.Windows.Controls.Border SearchEngine;
        internal System.Windows.Controls.TextBlock SearchEngineText;
        internal System.Windows.Controls.ProgressBar WebTagProgressBar;
        internal System.Windows.Controls.Image URLLogo;
        /// <summary>
        /// Gets three handlers at id 18: double-click, TextChanged and KeyUp. That is as many as
        /// the clickable toolbar images; only Webundo_Img has more.
        /// </summary>
        internal System.Windows.Controls.TextBox URL_Text;
        internal System.Windows.Controls.TextBox JD_Text;
        internal System.Windows.Controls.Image History_Img;
        internal System.Windows.Controls.Image WebRenovate_Img;
        internal System.Windows.Controls.Image WebAccess_Img;
        internal System.Windows.Controls.Border SearchBar_Bor;
        internal System.Windows.Controls.Border EngineClassification_Bor;
        internal System.Windows.Controls.Image EngineClassification_Img;
        internal System.Windows.Controls.TextBlock SearchContentHint_Text;
        /// <summary>
        /// Gets double-click and KeyUp at id 27 but, unlike URL_Text, no TextChanged handler. Edits
        /// made here are therefore only seen through key releases.
        /// </summary>
        internal System.Windows.Controls.TextBox SearchContent_Text;
        /// <summary>
        /// Typed as a WrapPanel, not an Image, and only the reference is stored. The element that
        /// takes search clicks through Img_ButtonUp is Search_Img at id 29.
        /// </summary>
        internal System.Windows.Controls.WrapPanel WebSearch_Img;
        internal System.Windows.Controls.Image Search_Img;
        internal System.Windows.Controls.Border SetUp_Bor;
        internal System.Windows.Controls.Image SetUp_Img;
        internal System.Windows.Controls.Border Skin_Bor;
        internal System.Windows.Controls.Image Skin_Img;
        internal System.Windows.Controls.Border Mix_Bor;
        internal System.Windows.Controls.Image Mix_Img;
        internal System.Windows.Controls.Border Max_Bor;
        internal System.Windows.Controls.Image Max_Img;
        internal System.Windows.Controls.Border Esc_Bor;
        internal System.Windows.Controls.Image Esc_Img;
        internal System.Windows.Controls.Image WebGoForward_Img;
        internal System.Windows.Controls.Image WebBack_Img;
        internal System.Windows.Controls.Image WebHome_Img;
        internal System.Windows.Controls.Image Favorite_Img;
        internal System.Windows.Controls.Image Download_Img;
        internal System.Windows.Controls.Image Webundo_Img;
        internal System.Windows.Controls.Image Head_Img;
        /// <summary>
        /// Gets a SizeChanged handler at id 47. Favorites_Bor at id 50 gets one too, and these two
        /// are the only layout-driven hooks in Connect.
        /// </summary>
        internal System.Windows.Controls.Grid TagSet_Grid;
        internal System.Windows.Controls.Image TagAdd_Img;
        /// <summary>
        /// Wired for both left and right button down at id 49, on the panel rather than on its
        /// children.
        /// </summary>
        internal System.Windows.Controls.WrapPanel TagAdd_Wrap;
        internal System.Windows.Controls.Border Favorites_Bor;
        internal System.Windows.Controls.WrapPanel Favorites_Wp;
        internal System.Windows.Controls.Image JunctionCenter_Img;
        internal System.Windows.Controls.Image Expand_Img;
        internal System.Windows.Controls.Canvas FenestellaPosition_Can;
        internal System.Windows.Controls.Border IeSetUp_Bor;
        internal System.Windows.Controls.ListBox MenuList;
        internal System.Windows.Controls.Border SaveWeb_Bor;
        internal System.Windows.Controls.Border PrintSettings_Bor;
        internal System.Windows.Controls.Border PrintPreview_Bor;
        internal System.Windows.Controls.Border PrintWeb_Bor;
        internal System.Windows.Controls.Border WebAttribute_Bor;
        internal System.Windows.Controls.Border HaoieOptions_Bor;
        internal System.Windows.Controls.Border Anenst_Bor;
        internal System.Windows.Controls.Border Feedback_Bor;
        internal System.Windows.Controls.Border History_Bor;
        internal System.Windows.Controls.WrapPanel History_Wp;
        internal System.Windows.Controls.ListBox HistoryListBox;
        internal System.Windows.Controls.Border DefaultIe_Bor;
        internal System.Windows.Controls.Border Yes;
        internal System.Windows.Controls.Border No;
        internal System.Windows.Controls.Border QuickWebsite_Bor;
        /// <summary>
        /// One of the five Thumbs that share Thumb_DragDelta, and the only one that also gets a
        /// double-click handler.
        /// </summary>
        internal System.Windows.Controls.Primitives.Thumb QuickWebsite_Thumb;
        internal System.Windows.Controls.Border QuickWeb_Bor;
        internal System.Windows.Controls.Border Printscreen;
        internal System.Windows.Controls.Border AnenstHaoIe_Bor;
        internal System.Windows.Controls.TextBlock HaoIeVersion;
        internal System.Windows.Controls.TextBlock OfficialWebsiteUrl;
        internal System.Windows.Controls.TextBlock ForumUrl;
        internal System.Windows.Controls.TextBlock IeVersion;
        internal System.Windows.Controls.TextBlock HaoIeofficeVersion;
        internal System.Windows.Controls.Border QuickWebUrl_Bor;
        internal System.Windows.Controls.Border QuickWebsiteBorColor;
        internal System.Windows.Controls.TextBox QuickName;
        internal System.Windows.Controls.TextBox QuickUrl;
        internal System.Windows.Controls.Button QuickBut;
        internal System.Windows.Controls.Border PluralityOfTheTags_Bor;
        internal System.Windows.Controls.Border PluralityOfTheTagsColor;
        /// <summary>
        /// This CheckBox is stored with no Checked or Unchecked handler attached in Connect, so
        /// nothing here reacts when it toggles.
        /// </summary>
        internal System.Windows.Controls.CheckBox PluralityOfTheTags_Box;
        internal System.Windows.Controls.Border PluralityOfTheTags_YES;
        internal System.Windows.Controls.Border PluralityOfTheTags_NO;
        internal System.Windows.Controls.Border AttachmentDownload_Bor;
        internal System.Windows.Controls.Border AttachmentDownloadColor;
        /// <summary>
        /// The Thumb from id 96. Like QuickWebsite_Thumb it is kept in a field, whereas the Thumbs
        /// at ids 76, 83 and 90 live only in locals inside Connect.
        /// </summary>
        internal System.Windows.Controls.Primitives.Thumb thumb;
        internal System.Windows.Controls.WrapPanel AttachmentWP;
        internal System.Windows.Controls.TextBox AttachmentName;
        internal System.Windows.Controls.TextBox AttachmentType;
        internal System.Windows.Controls.TextBox AttachmentPath;
        internal System.Windows.Controls.Border PathBrowse;
        internal System.Windows.Controls.TextBlock AttachmentUrl;
        internal System.Windows.Controls.TextBlock AttachmentSize;
        internal System.Windows.Controls.Border AttachmentClipboard;
        internal System.Windows.Controls.Border Download;
        internal System.Windows.Controls.Border AttachmentDownloadEsc;
        internal System.Windows.Controls.Border FavoritesImg_Bor;
        internal System.Windows.Controls.ListBox Favorites_ListBox;
        /// <summary>
        /// Set to true before the markup is loaded, so a repeated or re-entrant InitializeComponent
        /// returns at once instead of calling LoadComponent again. If Connect ran a second time,
        /// each += would add a second subscription and every event would invoke its handler twice.
        /// Connect also sets this flag when it meets an id it has no case for.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// Loads Skin.xaml, whose connection ids Connect below handles.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/SkinDefault;component/skin.xaml", System.UriKind.Relative));
        }
        #endregion

        #region IComponentConnector 成员
        /// <summary>
        /// An explicit interface implementation, so it can only be reached through an
        /// IComponentConnector reference. LoadComponent calls it that way once per connection id
        /// while parsing the markup. DebuggerNonUserCode makes the debugger step over it, and
        /// EditorBrowsable(Never) hides it from editor member lists.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            // Each id selects one element. The target is cast to the type of its field, and if the
            // markup supplies a different type, the cast throws InvalidCastException and loading
            // fails inside the constructor. A field whose id never arrives stays null.
            switch (connectionId)
            {
                // Id 1 is this control, so the cast to SkinDefault.Skin matches. WPF raises Loaded
                // when the control joins a loaded tree, and raises it again if the control is
                // removed and added back, so SkinUC_Loaded can run more than once.
                case 1:
                    this.SkinUC = ((SkinDefault.Skin)(target));
                    this.SkinUC.Loaded += new System.Windows.RoutedEventHandler(this.SkinUC_Loaded);
                    return;
                case 2:
                    this.G = ((System.Windows.Controls.Grid)(target));
                    return;
                // WPF raises LoadCompleted once the content the Frame navigated to has finished
                // loading. The handler therefore runs once per completed navigation, not once per
                // control.
                case 3:
                    this.Multifunctional_Frame = ((System.Windows.Controls.Frame)(target));
                    this.Multifunctional_Frame.LoadCompleted += new System.Windows.Navigation.LoadCompletedEventHandler(this.Multifunctional_Frame_LoadCompleted);
                    return;
                case 4:
                    this.grid = ((System.Windows.Controls.Grid)(target));
                    return;
                case 5:
                    this.SkinCentre = ((System.Windows.Controls.Image)(target));
                    return;
                case 6:
                    this.SkinLeft = ((System.Windows.Controls.Image)(target));
                    return;
                case 7:
                    this.SkinRight = ((System.Windows.Controls.Image)(target));
                    return;
                case 8:
                    this.WindowsMobile_Bor = ((System.Windows.Controls.Border)(target));
                    this.WindowsMobile_Bor.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.WindowsMobile_Bor_MouseLeftButtonDown);
                    return;
                case 9:
                    this.FavoritesBar_Men = ((System.Windows.Controls.MenuItem)(target));
                    this.FavoritesBar_Men.Click += new System.Windows.RoutedEventHandler(this.Men_Click);
                    return;
                case 10:
                    this.SearchBar_Men = ((System.Windows.Controls.MenuItem)(target));
                    this.SearchBar_Men.Click += new System.Windows.RoutedEventHandler(this.Men_Click);
                    return;
                // WebUrl_Bor and SearchBar_Bor at id 23 are the only elements that share
                // Bor_MouseEnter and Bor_MouseLeave. Every other hover effect goes through
                // Image_MouseEnter and Image_MouseLeave.
                case 11:
                    this.WebUrl_Bor = ((System.Windows.Controls.Border)(target));
                    this.WebUrl_Bor.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Bor_MouseEnter);
                    this.WebUrl_Bor.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Bor_MouseLeave);
                    return;
                case 12:
                    this.UrlOpacity = ((System.Windows.Media.SolidColorBrush)(target));
                    return;
                case 13:
                    this.UrlTextGrid = ((System.Windows.Controls.Grid)(target));
                    return;
                // Ids 13 to 17 only store references. None of these five objects, including the
                // progress bar and the logo image, gets a handler in Connect.
                case 14:
                    this.SearchEngine = ((System.Windows.Controls.Border)(target));
                    return;
                case 15:
                    this.SearchEngineText = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 16:
                    this.WebTagProgressBar = ((System.Windows.Controls.ProgressBar)(target));
                    return;
                case 17:
                    this.URLLogo = ((System.Windows.Controls.Image)(target));
                    return;
                // TextChanged is raised on every change to Text, including changes made from code,
                // while KeyUp fires only for keyboard input. Setting URL_Text.Text from code
                // therefore reaches URL_Text_TextChanged but not URL_Text_KeyUp.
                case 18:
                    this.URL_Text = ((System.Windows.Controls.TextBox)(target));
                    this.URL_Text.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.URL_Text_MouseDoubleClick);
                    this.URL_Text.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.URL_Text_TextChanged);
                    this.URL_Text.KeyUp += new System.Windows.Input.KeyEventHandler(this.URL_Text_KeyUp);
                    return;
                case 19:
                    this.JD_Text = ((System.Windows.Controls.TextBox)(target));
                    return;
                // The pattern for clickable images: Image_MouseEnter and Image_MouseLeave on
                // pointer entry and exit, and Img_ButtonUp on left release. Eleven images get
                // Img_ButtonUp. For example, releasing the mouse over History_Img calls
                // Img_ButtonUp with History_Img as the sender, and releasing it over WebBack_Img
                // calls the same method with WebBack_Img.
                case 20:
                    this.History_Img = ((System.Windows.Controls.Image)(target));
                    this.History_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.History_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.History_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    return;
                case 21:
                    this.WebRenovate_Img = ((System.Windows.Controls.Image)(target));
                    this.WebRenovate_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.WebRenovate_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.WebRenovate_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    return;
                case 22:
                    this.WebAccess_Img = ((System.Windows.Controls.Image)(target));
                    this.WebAccess_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.WebAccess_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.WebAccess_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    return;
                case 23:
                    this.SearchBar_Bor = ((System.Windows.Controls.Border)(target));
                    this.SearchBar_Bor.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Bor_MouseEnter);
                    this.SearchBar_Bor.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Bor_MouseLeave);
                    return;
                // Seventeen Borders share Bor_ButtonUp, and this is the first of them. The others
                // are the Borders at ids 30, 32, 34, 36 and 38, the eight at ids 57 to 64,
                // QuickWeb_Bor at id 73, and PluralityOfTheTags_YES and _NO at ids 92 and 93.
                case 24:
                    this.EngineClassification_Bor = ((System.Windows.Controls.Border)(target));
                    this.EngineClassification_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                // This Image gets no handlers, unlike most Images here. The other Images left bare
                // are SkinCentre, SkinLeft, SkinRight and URLLogo.
                case 25:
                    this.EngineClassification_Img = ((System.Windows.Controls.Image)(target));
                    return;
                case 26:
                    this.SearchContentHint_Text = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 27:
                    this.SearchContent_Text = ((System.Windows.Controls.TextBox)(target));
                    this.SearchContent_Text.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.SearchContent_Text_MouseDoubleClick);
                    this.SearchContent_Text.KeyUp += new System.Windows.Input.KeyEventHandler(this.SearchContent_Text_KeyUp);
                    return;
                case 28:
                    this.WebSearch_Img = ((System.Windows.Controls.WrapPanel)(target));
                    return;
                // Follows the clickable-image pattern described at id 20: two hover handlers plus
                // Img_ButtonUp.
                case 29:
                    this.Search_Img = ((System.Windows.Controls.Image)(target));
                    this.Search_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.Search_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.Search_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    return;
                // From here to id 39 the ids come in Border and Image pairs. The Border takes the
                // click through Bor_ButtonUp, and the Image gets only the hover handlers. A
                // release on SetUp_Img reaches Bor_ButtonUp only if that Image sits inside
                // SetUp_Bor and the bubbling routed event rises to it. In that case the sender is
                // SetUp_Bor and the Image appears as OriginalSource.
                case 30:
                    this.SetUp_Bor = ((System.Windows.Controls.Border)(target));
                    this.SetUp_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 31:
                    this.SetUp_Img = ((System.Windows.Controls.Image)(target));
                    this.SetUp_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.SetUp_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    return;
                case 32:
                    this.Skin_Bor = ((System.Windows.Controls.Border)(target));
                    this.Skin_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 33:
                    this.Skin_Img = ((System.Windows.Controls.Image)(target));
                    this.Skin_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.Skin_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    return;
                case 34:
                    this.Mix_Bor = ((System.Windows.Controls.Border)(target));
                    this.Mix_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 35:
                    this.Mix_Img = ((System.Windows.Controls.Image)(target));
                    this.Mix_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.Mix_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    return;
                case 36:
                    this.Max_Bor = ((System.Windows.Controls.Border)(target));
                    this.Max_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 37:
                    this.Max_Img = ((System.Windows.Controls.Image)(target));
                    this.Max_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.Max_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    return;
                case 38:
                    this.Esc_Bor = ((System.Windows.Controls.Border)(target));
                    this.Esc_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 39:
                    this.Esc_Img = ((System.Windows.Controls.Image)(target));
                    this.Esc_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.Esc_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    return;
                case 40:
                    this.WebGoForward_Img = ((System.Windows.Controls.Image)(target));
                    this.WebGoForward_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.WebGoForward_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.WebGoForward_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    return;
                case 41:
                    this.WebBack_Img = ((System.Windows.Controls.Image)(target));
                    this.WebBack_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.WebBack_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.WebBack_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    return;
                case 42:
                    this.WebHome_Img = ((System.Windows.Controls.Image)(target));
                    this.WebHome_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.WebHome_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.WebHome_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    return;
                case 43:
                    this.Favorite_Img = ((System.Windows.Controls.Image)(target));
                    this.Favorite_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.Favorite_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.Favorite_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    return;
                // Download_Img gets hover handlers but no click handler in Connect, and so does
                // Head_Img at id 46.
                case 44:
                    this.Download_Img = ((System.Windows.Controls.Image)(target));
                    this.Download_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.Download_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    return;
                // The only element with a right-button-up handler, on top of the three standard
                // image handlers. It has four subscriptions, more than any other element in
                // Connect.
                case 45:
                    this.Webundo_Img = ((System.Windows.Controls.Image)(target));
                    this.Webundo_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.Webundo_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.Webundo_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    this.Webundo_Img.MouseRightButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Webundo_Img_MouseRightButtonUp);
                    return;
                case 46:
                    this.Head_Img = ((System.Windows.Controls.Image)(target));
                    this.Head_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.Head_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    return;
                // WPF raises SizeChanged after a layout pass gives the grid a new size, including
                // the first pass when its size grows from zero. The handler therefore also runs
                // once during the first layout.
                case 47:
                    this.TagSet_Grid = ((System.Windows.Controls.Grid)(target));
                    this.TagSet_Grid.SizeChanged += new System.Windows.SizeChangedEventHandler(this.TagSet_Grid_SizeChanged);
                    return;
                // A left release goes to TagAdd, not to the shared Img_ButtonUp. This image's
                // click is therefore handled apart from every other toolbar image, while its hover
                // still uses the shared handlers.
                case 48:
                    this.TagAdd_Img = ((System.Windows.Controls.Image)(target));
                    this.TagAdd_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.TagAdd_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.TagAdd_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.TagAdd);
                    return;
                // Both button-down events are bubbling routed events. Presses on any child of this
                // panel reach these handlers too, unless a child handler marks the event as
                // handled.
                case 49:
                    this.TagAdd_Wrap = ((System.Windows.Controls.WrapPanel)(target));
                    this.TagAdd_Wrap.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TagAdd_Wrap_MouseLeftButtonDown);
                    this.TagAdd_Wrap.MouseRightButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TagAdd_Wrap_MouseRightButtonDown);
                    return;
                case 50:
                    this.Favorites_Bor = ((System.Windows.Controls.Border)(target));
                    this.Favorites_Bor.SizeChanged += new System.Windows.SizeChangedEventHandler(this.Favorites_Bor_SizeChanged);
                    return;
                case 51:
                    this.Favorites_Wp = ((System.Windows.Controls.WrapPanel)(target));
                    return;
                case 52:
                    this.JunctionCenter_Img = ((System.Windows.Controls.Image)(target));
                    this.JunctionCenter_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.JunctionCenter_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.JunctionCenter_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    return;
                case 53:
                    this.Expand_Img = ((System.Windows.Controls.Image)(target));
                    this.Expand_Img.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Image_MouseEnter);
                    this.Expand_Img.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Image_MouseLeave);
                    this.Expand_Img.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Img_ButtonUp);
                    return;
                // Ids 54 to 56 only store references. The Canvas, the Border and the ListBox get
                // no handlers here.
                case 54:
                    this.FenestellaPosition_Can = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 55:
                    this.IeSetUp_Bor = ((System.Windows.Controls.Border)(target));
                    return;
                case 56:
                    this.MenuList = ((System.Windows.Controls.ListBox)(target));
                    return;
                // Ids 57 to 64 are eight Borders that all route a left release to Bor_ButtonUp,
                // which receives each one as the sender.
                case 57:
                    this.SaveWeb_Bor = ((System.Windows.Controls.Border)(target));
                    this.SaveWeb_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 58:
                    this.PrintSettings_Bor = ((System.Windows.Controls.Border)(target));
                    this.PrintSettings_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 59:
                    this.PrintPreview_Bor = ((System.Windows.Controls.Border)(target));
                    this.PrintPreview_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 60:
                    this.PrintWeb_Bor = ((System.Windows.Controls.Border)(target));
                    this.PrintWeb_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 61:
                    this.WebAttribute_Bor = ((System.Windows.Controls.Border)(target));
                    this.WebAttribute_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 62:
                    this.HaoieOptions_Bor = ((System.Windows.Controls.Border)(target));
                    this.HaoieOptions_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 63:
                    this.Anenst_Bor = ((System.Windows.Controls.Border)(target));
                    this.Anenst_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 64:
                    this.Feedback_Bor = ((System.Windows.Controls.Border)(target));
                    this.Feedback_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                // Ids 65 to 71 only store references. This includes the Yes and No Borders, which
                // get no click handler in Connect, unlike PluralityOfTheTags_YES and
                // PluralityOfTheTags_NO at ids 92 and 93.
                case 65:
                    this.History_Bor = ((System.Windows.Controls.Border)(target));
                    return;
                case 66:
                    this.History_Wp = ((System.Windows.Controls.WrapPanel)(target));
                    return;
                case 67:
                    this.HistoryListBox = ((System.Windows.Controls.ListBox)(target));
                    return;
                case 68:
                    this.DefaultIe_Bor = ((System.Windows.Controls.Border)(target));
                    return;
                case 69:
                    this.Yes = ((System.Windows.Controls.Border)(target));
                    return;
                case 70:
                    this.No = ((System.Windows.Controls.Border)(target));
                    return;
                case 71:
                    this.QuickWebsite_Bor = ((System.Windows.Controls.Border)(target));
                    return;
                // All five Thumbs, at ids 72, 76, 83, 90 and 96, share Thumb_DragDelta, so a
                // single method serves every drag. Only this Thumb also has a double-click
                // handler.
                case 72:
                    this.QuickWebsite_Thumb = ((System.Windows.Controls.Primitives.Thumb)(target));
                    this.QuickWebsite_Thumb.DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(this.Thumb_DragDelta);
                    this.QuickWebsite_Thumb.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.QuickWebsite_Thumb_MouseDoubleClick);
                    return;
                case 73:
                    this.QuickWeb_Bor = ((System.Windows.Controls.Border)(target));
                    this.QuickWeb_Bor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 74:
                    this.Printscreen = ((System.Windows.Controls.Border)(target));
                    return;
                case 75:
                    this.AnenstHaoIe_Bor = ((System.Windows.Controls.Border)(target));
                    return;
                // This Thumb is not stored in a field. After the local goes out of scope, the
                // subscription still holds a delegate pointing back at this control, so the drag
                // handler keeps working without a field.
                case 76:
                    System.Windows.Controls.Primitives.Thumb aboutThumb = ((System.Windows.Controls.Primitives.Thumb)(target));
                    aboutThumb.DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(this.Thumb_DragDelta);
                    return;
                // Ids 77 to 81 store text blocks only, with no handlers.
                case 77:
                    this.HaoIeVersion = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 78:
                    this.OfficialWebsiteUrl = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 79:
                    this.ForumUrl = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 80:
                    this.IeVersion = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 81:
                    this.HaoIeofficeVersion = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 82:
                    this.QuickWebUrl_Bor = ((System.Windows.Controls.Border)(target));
                    return;
                // Handled the same way as id 76: drag wiring through a local and no field.
                case 83:
                    System.Windows.Controls.Primitives.Thumb quickUrlThumb = ((System.Windows.Controls.Primitives.Thumb)(target));
                    quickUrlThumb.DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(this.Thumb_DragDelta);
                    return;
                // Ids 84 to 87 store two text boxes, a Border and the Button. QuickBut gets no
                // Click handler in Connect.
                case 84:
                    this.QuickWebsiteBorColor = ((System.Windows.Controls.Border)(target));
                    return;
                case 85:
                    this.QuickName = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 86:
                    this.QuickUrl = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 87:
                    this.QuickBut = ((System.Windows.Controls.Button)(target));
                    return;
                case 88:
                    this.PluralityOfTheTags_Bor = ((System.Windows.Controls.Border)(target));
                    return;
                case 89:
                    this.PluralityOfTheTagsColor = ((System.Windows.Controls.Border)(target));
                    return;
                // The third Thumb kept only in a local. The same reasoning as at id 76 applies.
                case 90:
                    System.Windows.Controls.Primitives.Thumb tagsThumb = ((System.Windows.Controls.Primitives.Thumb)(target));
                    tagsThumb.DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(this.Thumb_DragDelta);
                    return;
                case 91:
                    this.PluralityOfTheTags_Box = ((System.Windows.Controls.CheckBox)(target));
                    return;
                // This Border and PluralityOfTheTags_NO at id 93 are the last two in the switch
                // that route their left release to Bor_ButtonUp.
                case 92:
                    this.PluralityOfTheTags_YES = ((System.Windows.Controls.Border)(target));
                    this.PluralityOfTheTags_YES.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 93:
                    this.PluralityOfTheTags_NO = ((System.Windows.Controls.Border)(target));
                    this.PluralityOfTheTags_NO.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.Bor_ButtonUp);
                    return;
                case 94:
                    this.AttachmentDownload_Bor = ((System.Windows.Controls.Border)(target));
                    return;
                case 95:
                    this.AttachmentDownloadColor = ((System.Windows.Controls.Border)(target));
                    return;
                // The fifth and last Thumb, stored in the field named thumb and given only the
                // shared drag handler.
                case 96:
                    this.thumb = ((System.Windows.Controls.Primitives.Thumb)(target));
                    this.thumb.DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(this.Thumb_DragDelta);
                    return;
                // Ids 97 to 106 only store references. None of these, including PathBrowse,
                // AttachmentClipboard, Download and AttachmentDownloadEsc, gets a handler in
                // Connect.
                case 97:
                    this.AttachmentWP = ((System.Windows.Controls.WrapPanel)(target));
                    return;
                case 98:
                    this.AttachmentName = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 99:
                    this.AttachmentType = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 100:
                    this.AttachmentPath = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 101:
                    this.PathBrowse = ((System.Windows.Controls.Border)(target));
                    return;
                case 102:
                    this.AttachmentUrl = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 103:
                    this.AttachmentSize = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 104:
                    this.AttachmentClipboard = ((System.Windows.Controls.Border)(target));
                    return;
                case 105:
                    this.Download = ((System.Windows.Controls.Border)(target));
                    return;
                case 106:
                    this.AttachmentDownloadEsc = ((System.Windows.Controls.Border)(target));
                    return;
                case 107:
                    this.FavoritesImg_Bor = ((System.Windows.Controls.Border)(target));
                    return;
                // Id 108 is the highest id this switch accepts. Like the ListBoxes at ids 56 and
                // 67, this ListBox is stored without a selection handler.
                case 108:
                    this.Favorites_ListBox = ((System.Windows.Controls.ListBox)(target));
                    return;
            }
            // Every case above returns, so this line is reached only for an id outside 1 to 108.
            // It sets the flag and ignores the target.
            this._contentLoaded = true;
        }
        #endregion
    }
}
