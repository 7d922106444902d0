/*
 * Lets the user style this page's background, set two opacities, pick a search engine and search
 * type, and open searches or cards through Register._window.TagAdd. On load it reads the shared
 * Register.conf object and rebuilds the controls from it. Each later click, slider move or
 * checkbox change updates the UI, writes the new value back into Register.conf and passes it to
 * Register.IniWriteValue with the path Conf\Recommended.ini. The current selections live in
 * control Uids rather than fields: the engine format string in RecordSearchText_TextBox.Uid, the
 * engine number in EngineOptions_Img.Uid and the search type in TextBlockClickBackground.Uid.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using SkinDefault.Controls;
using System.Media;
using System.IO;
using Microsoft.Win32;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Data.SqlServerCe;
using System.Windows.Threading;

namespace SkinDefault.Pages
{
    /// <summary>
    /// Interaction logic for RecommendedCard.xaml
    /// </summary>
    public partial class RecommendedCard : Page
    {
        public RecommendedCard()
        {
            // InitializeComponent creates the XAML-named elements that every handler below refers
            // to directly.
            InitializeComponent();
        }

        #region 设置窗口效果
        //窗口鼠标按钮事件
        private void Bor_LeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //左侧列表边框效果
            DropShadowEffect deb = new DropShadowEffect();
            // Handles clicks on the five preset borders, the custom-image border R_Bor and the
            // settings toggle. First every preset border gets the same neutral shadow and border
            // brush, and only afterwards is the clicked border highlighted, so at most one preset
            // stands out.
            deb.Color = Register.ToColor("#FFE0E0E0");
            deb.ShadowDepth = 0;//将阴影锐化

            // One effect instance is shared by all five preset borders, so recoloring it would
            // change all of them together.
            R_0_Bor.Effect = deb;
            R_1_Bor.Effect = deb;
            R_2_Bor.Effect = deb;
            R_3_Bor.Effect = deb;
            R_4_Bor.Effect = deb;

            SolidColorBrush brushPrevious = new SolidColorBrush();
            brushPrevious.Color = Register.ToColor("#FFE0E0E0");
            R_0_Bor.BorderBrush = brushPrevious;
            R_1_Bor.BorderBrush = brushPrevious;
            R_2_Bor.BorderBrush = brushPrevious;
            R_3_Bor.BorderBrush = brushPrevious;
            R_4_Bor.BorderBrush = brushPrevious;

            // The sender is expected to be a Border; the as-cast yields null for anything else and
            // the Name check below would then throw.
            Border Bor = sender as Border;
            DropShadowEffect Effect = new DropShadowEffect();
            SolidColorBrush Brush = new SolidColorBrush();//声明边框颜色
            // For every border but the settings toggle, new Effect and Brush objects are attached
            // before their colors are set; the matching case below colors these same objects, so
            // its colors show on the clicked border.
            if (Bor.Name != "RecommendedSetUp_Bor")
            {
                Effect.ShadowDepth = 0;//将阴影锐化
                Bor.Effect = Effect;
                Bor.BorderBrush = Brush;
            }

            ImageBrush ib;
            SolidColorBrush sb;
            switch (Bor.Name)
            {
                case "RecommendedSetUp_Bor":
                    // The settings toggle only flips the settings panel between Visible and
                    // Collapsed.
                    if (RecommendedSetUpWin_Bor.Visibility == Visibility.Collapsed)
                    {
                        RecommendedSetUpWin_Bor.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        RecommendedSetUpWin_Bor.Visibility = Visibility.Collapsed;
                    }
                    break;
                // R_0 is the plain preset: a white solid brush, and an empty Background value is
                // written, which the load handler reads as no image and answers with the same
                // white brush.
                case "R_0_Bor":
                    sb = new SolidColorBrush();
                    sb.Color = Register.ToColor("#FFFFFFFF");
                    this.Background = sb;
                    // A new brush starts fully opaque, so the current slider value is applied
                    // again to keep the chosen transparency.
                    this.Background.Opacity = RecommendedCard_Slider.Value;

                    Effect.Color = Register.ToColor("FF0FCA01");
                    Brush.Color = Register.ToColor("FF0FCA01");

                    Register.IniWriteValue(@"RConfigure", @"Background", "", @"Conf\Recommended.ini");
                    break;
                case "R_1_Bor":
                    ib = new ImageBrush();
                    // Each image preset loads Conf/R_n.jpg under the working directory by absolute
                    // URI and records only the file name, which the load handler joins back onto
                    // the Conf folder.
                    ib.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_1.jpg", UriKind.Absolute));
                    this.Background = ib;
                    this.Background.Opacity = RecommendedCard_Slider.Value;

                    Effect.Color = Register.ToColor("FF0FCA01");
                    Brush.Color = Register.ToColor("FF0FCA01");

                    Register.IniWriteValue(@"RConfigure", "Background", "R_1.jpg", @"Conf\Recommended.ini");
                    break;
                case "R_2_Bor":
                    ib = new ImageBrush();
                    ib.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_2.jpg", UriKind.Absolute));
                    this.Background = ib;
                    this.Background.Opacity = RecommendedCard_Slider.Value;

                    Effect.Color = Register.ToColor("FF0FCA01");
                    Brush.Color = Register.ToColor("FF0FCA01");

                    Register.IniWriteValue(@"RConfigure", "Background", "R_2.jpg", @"Conf\Recommended.ini");
                    break;
                case "R_3_Bor":
                    ib = new ImageBrush();
                    ib.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_3.jpg", UriKind.Absolute));
                    this.Background = ib;
                    this.Background.Opacity = RecommendedCard_Slider.Value;

                    Effect.Color = Register.ToColor("FF0FCA01");
                    Brush.Color = Register.ToColor("FF0FCA01");

                    Register.IniWriteValue(@"RConfigure", "Background", "R_3.jpg", @"Conf\Recommended.ini");
                    break;
                case "R_4_Bor":
                    ib = new ImageBrush();
                    ib.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_4.jpg", UriKind.Absolute));
                    this.Background = ib;
                    this.Background.Opacity = RecommendedCard_Slider.Value;

                    Effect.Color = Register.ToColor("FF0FCA01");
                    Brush.Color = Register.ToColor("FF0FCA01");

                    Register.IniWriteValue(@"RConfigure", "Background", "R_4.jpg", @"Conf\Recommended.ini");
                    break;
                case "R_Bor":
                    System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
                    // Multiselect is on, but only FileName, the first chosen file, is used below.
                    open.Multiselect = true;
                    open.Title = "请选择文件";
                    open.Filter = "Image Files(*.BMP;*.JPG;*.PNG)|*.BMP;*.JPG;*.PNG";
                    if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string strLogoFolder = System.Environment.CurrentDirectory;
                        string strLogoPath = open.FileName;//Logo图片路径
                        // The pick is copied over Conf/R.jpg, replacing any earlier custom image,
                        // and R.jpg is the value recorded, so later loads read the copy and not
                        // the original path.
                        File.Copy(strLogoPath, strLogoFolder + "/Conf/R.jpg", true);

                        // The whole file is read into a byte array and the reader closed before
                        // decoding, so the BitmapImage is built from memory and holds no handle on
                        // the file.
                        BinaryReader binReader = new BinaryReader(File.OpenRead(strLogoPath));
                        FileInfo fileInfo = new FileInfo(strLogoPath);
                        byte[] bytes = binReader.ReadBytes((int)fileInfo.Length);
                        binReader.Close();

                        BitmapImage m_image = new BitmapImage();
                        m_image.BeginInit();
                        m_image.StreamSource = new MemoryStream(bytes);
                        m_image.EndInit();
                        ib = new ImageBrush();
                        ib.ImageSource = m_image;
                        this.Background = ib;
                        this.Background.Opacity = RecommendedCard_Slider.Value;

                        Effect.Color = Register.ToColor("FF0FCA01");
                        Brush.Color = Register.ToColor("FF0FCA01");

                        Register.IniWriteValue(@"RConfigure", "Background", "R.jpg", @"Conf\Recommended.ini");
                    }
                    break;
            }
        }

        //界面加载调用
        private void RecommendedCard_Page_Loaded(object sender, RoutedEventArgs e)
        {
            #region 设置左侧列表背景在Bor控件中
            // The preset borders show thumbnails named R_n_1.jpg, separate from the full-size
            // R_n.jpg backgrounds applied on click; R_0_Bor gets no image here.
            ImageBrush ib1 = new ImageBrush();
            ib1.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_1_1.jpg", UriKind.Absolute));
            R_1_Bor.Background = ib1;

            ImageBrush ib2 = new ImageBrush();
            ib2.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_2_1.jpg", UriKind.Absolute));
            R_2_Bor.Background = ib2;

            ImageBrush ib3 = new ImageBrush();
            ib3.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_3_1.jpg", UriKind.Absolute));
            R_3_Bor.Background = ib3;

            ImageBrush ib4 = new ImageBrush();
            ib4.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_4_1.jpg", UriKind.Absolute));
            R_4_Bor.Background = ib4;
            #endregion

            #region 调用用户自定义背景图以及Slider
            // Restores the saved background: a non-empty file name is read from the Conf folder
            // through a byte array, as in the R_Bor case, and an empty value gives a white brush.
            // If the named file does not exist, File.OpenRead throws here.
            if (Convert.ToString(Register.conf.Background) != "")
            {
                ImageBrush ib = new ImageBrush();
                string strLogoFolder = System.Environment.CurrentDirectory;
                string strLogoPath = strLogoFolder + "/Conf/" + Convert.ToString(Register.conf.Background);//Logo图片路径

                BinaryReader binReader = new BinaryReader(File.OpenRead(strLogoPath));
                FileInfo fileInfo = new FileInfo(strLogoPath);
                byte[] bytes = binReader.ReadBytes((int)fileInfo.Length);
                binReader.Close();

                BitmapImage m_image = new BitmapImage();
                m_image.BeginInit();
                m_image.StreamSource = new MemoryStream(bytes);
                m_image.EndInit();
                ib.ImageSource = m_image;
                this.Background = ib;
            }
            else
            {
                SolidColorBrush sb = new SolidColorBrush();
                sb.Color = Register.ToColor("#FFFFFFFF");
                this.Background = sb;
            }
            this.Background.Opacity = Convert.ToDouble(Register.conf.Opacity);//设置自定义窗口的透明度

            // Assigning Value raises Slider_ValueChanged when it differs from the XAML value; that
            // handler sets this.Background.Opacity and writes the value back, which is why
            // Background must already be set above.
            this.RecommendedCard_Slider.Value = Convert.ToDouble(Register.conf.Opacity);//设置Slider滑动块的值为透明度

            // This assignment also raises Slider_ValueChanged when the value changes; the loop
            // below still sets every card, covering the case where the value is unchanged and no
            // event fires.
            RecommendedCardCard_Slider.Value = Convert.ToDouble(Register.conf.RecommendedCardCardOpacity);

            // Every child of RecommendedMap_Wp must be a Border; the typed foreach throws on any
            // other child.
            foreach (Border bor in RecommendedMap_Wp.Children)
            {
                bor.Opacity = RecommendedCardCard_Slider.Value;
            }

            //配置值为True则NewTag的CheckBox选中
            if (Convert.ToBoolean(Register.conf.RecommendedNewTag) == true)
            {
                // Each checkbox is set both ways, so the saved flag always replaces whatever XAML
                // declared.
                RecommendedNewTag_CheckBox.IsChecked = true;
            }
            else
            {
                RecommendedNewTag_CheckBox.IsChecked = false;
            }

            //配置值为True则记录搜索引擎的CheckBox选中
            if (Convert.ToBoolean(Register.conf.RecordSearchEngine) == true)
            {
                RecordSearchEngine_CheckBox.IsChecked = true;
            }
            else
            {
                RecordSearchEngine_CheckBox.IsChecked = false;
            }

            //配置值为True则记录搜索类型的CheckBox选中
            if (Convert.ToBoolean(Register.conf.RecordSearchType) == true)
            {
                RecordSearchType_CheckBox.IsChecked = true;
            }
            else
            {
                RecordSearchType_CheckBox.IsChecked = false;
            }

            //显示上次记录的搜索引擎
            EngineOptions_Img.Source = ((wrapPanel.Children[(Convert.ToInt32(Register.conf.RSRecordSearchEngine - 1))] as Grid).Children[0] as System.Windows.Controls.Image).Source;
            // The saved engine number is 1-based: a value of 3 selects wrapPanel.Children[2]. That
            // Grid's first child must be an Image; its Uid becomes the engine number and the
            // Grid's own Uid the search format string, as Grid_LeftButtonUp does on a click. A
            // value of 0 or above the child count throws.
            EngineOptions_Img.Uid = ((wrapPanel.Children[(Convert.ToInt32(Register.conf.RSRecordSearchEngine - 1))] as Grid).Children[0] as System.Windows.Controls.Image).Uid;
            RecordSearchText_TextBox.Uid = (wrapPanel.Children[(Convert.ToInt32(Register.conf.RSRecordSearchEngine - 1))] as Grid).Uid;

            //设置九宫格内文字颜色
            SolidColorBrush sbrush = new SolidColorBrush(Register.ToColor("#FF2C2C2C"));
            // All seven search-type labels start dark; the switch below turns the saved one white
            // and moves the selection box under it.
            Web_TextBlock.Foreground = sbrush;
            News_TextBlock.Foreground = sbrush;
            Video_TextBlock.Foreground = sbrush;
            Image_TextBlock.Foreground = sbrush;
            Music_TextBlock.Foreground = sbrush;
            Map_TextBlock.Foreground = sbrush;
            KnowTextBlock.Foreground = sbrush;

            //显示上次记录的搜索类型
            switch ((int)Convert.ToInt32(Register.conf.RSRecordSearchType))
            {
                // Types 1 to 7 map to the seven labels in this order. The box sits 6 units left of
                // its label: a label with Left margin 40 puts the box at 34. Any other saved value
                // leaves every label dark and the box where XAML placed it.
                case 1://Web_TextBlock
                    Thickness margin = TextBlockClickBackground.Margin;
                    margin.Left = Web_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = margin;

                    Web_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 2://News_TextBlock
                    margin = TextBlockClickBackground.Margin;
                    margin.Left = News_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = margin;

                    News_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 3://Video_TextBlock
                    margin = TextBlockClickBackground.Margin;
                    margin.Left = Video_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = margin;

                    Video_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 4://Image_TextBlock
                    margin = TextBlockClickBackground.Margin;
                    margin.Left = Image_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = margin;

                    Image_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 5://Music_TextBlock
                    margin = TextBlockClickBackground.Margin;
                    margin.Left = Music_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = margin;

                    Music_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 6://Map_TextBlock
                    margin = TextBlockClickBackground.Margin;
                    margin.Left = Map_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = margin;

                    Map_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 7://KnowTextBlock
                    margin = TextBlockClickBackground.Margin;
                    margin.Left = KnowTextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = margin;

                    KnowTextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
            }
            #endregion
        }
        #endregion

        #region 用户自定义背景和透明度，以及记录选框部分的点击操作
        //底层背景透明度控件与其他窗口按钮控件的透明度Slider
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Both sliders share this handler and are told apart by Name. Each change is applied
            // at once, stored in Register.conf and passed to IniWriteValue under RConfigure, so
            // every step of a drag writes again.
            Slider slider = sender as Slider;
            switch (slider.Name)
            {
                case "RecommendedCard_Slider":
                    // Only the current brush changes; the cases that replace the brush reapply the
                    // slider value themselves.
                    this.Background.Opacity = (sender as Slider).Value;
                    Register.conf.Opacity = slider.Value;
                    Register.IniWriteValue(@"RConfigure", @"Opacity", slider.Value.ToString(), @"Conf\Recommended.ini");
                    break;
                case "RecommendedCardCard_Slider":
                    // Cards under the mouse are forced to 1 by Bor_MouseEnter and get this slider
                    // value back on leave.
                    foreach (Border bor in RecommendedMap_Wp.Children)
                    {
                        bor.Opacity = slider.Value;
                    }

                    Register.conf.RecommendedCardCardOpacity = slider.Value;
                    Register.IniWriteValue(@"RConfigure", @"RecommendedCardCardOpacity", slider.Value.ToString(), @"Conf\Recommended.ini");
                    break;
            }
        }

        //图片鼠标按钮事件
        private void Img_LeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // EngineOptions_Img toggles the engine list; EngineOptionsUp_Img runs the search.
            Image img = sender as Image;
            switch (img.Name)
            {
                case "EngineOptions_Img":
                    if (EngineOptions_Bor.Visibility == Visibility.Collapsed)
                    {
                        EngineOptions_Bor.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        EngineOptions_Bor.Visibility = Visibility.Collapsed;
                    }
                    break;
                case "EngineOptionsUp_Img":
                    // The text box Uid holds a format string taken from the chosen engine Grid;
                    // the typed text is URL-encoded as UTF-8 and placed in its {0} slot. For
                    // example a format of q={0} with text a b gives q=a+b, which goes to
                    // Register._window.TagAdd.
                    Register._window.TagAdd(string.Format(RecordSearchText_TextBox.Uid, System.Web.HttpUtility.UrlEncode(RecordSearchText_TextBox.Text.ToString(), Encoding.GetEncoding("UTF-8"))));
                    break;
            }
        }

        //搜索选择引擎的网格鼠标左键按钮事件
        private void Grid_LeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Handles a pick in the engine list, shown by EngineOptions_Img.
            Grid grid = sender as Grid;
            SolidColorBrush sbrush = new SolidColorBrush();
            sbrush.Color = Register.ToColor("FFEAEAEA");

            // All six engine grids are cleared before the clicked one is shaded, so only one looks
            // selected.
            Baidu_Grid.Background = null;
            BiYing_Grid.Background = null;
            GuGe_Grid.Background = null;
            QH360_Grid.Background = null;
            ShouGou_Grid.Background = null;
            TaoBao_Grid.Background = null;

            EngineOptions_Img.Source = (grid.Children[0] as System.Windows.Controls.Image).Source;//更新缩小搜索框中搜索引擎的Logo
            EngineOptions_Img.Uid = (grid.Children[0] as System.Windows.Controls.Image).Uid;//更新点击后搜索名字的UID
            RecordSearchText_TextBox.Uid = grid.Uid;//更新点击后搜索引擎的

            grid.Background = sbrush;

            // The pick is kept across loads only while RecordSearchEngine_CheckBox is checked. The
            // image Uid must parse as an integer, and it is the 1-based number the load handler
            // indexes wrapPanel with.
            if (RecordSearchEngine_CheckBox.IsChecked == true)
            {
                Register.conf.RSRecordSearchEngine = Convert.ToInt32(EngineOptions_Img.Uid);
                Register.IniWriteValue(@"RecordSearch", @"RSRecordSearchEngine", EngineOptions_Img.Uid.ToString(), @"Conf\Recommended.ini");
            }

            // A pick always closes the list, whatever state the toggle on EngineOptions_Img left
            // it in.
            EngineOptions_Bor.Visibility = Visibility.Collapsed;
        }

        //用于搜索的文本框已经选择已经搜索的Enter按键事件
        private void RecordSearchText_TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as clicking EngineOptionsUp_Img; every other key is
            // ignored.
            Key key = e.Key;
            switch (key)
            {
                case Key.Enter:
                    //点击Enter为查询事件
                    Register._window.TagAdd(string.Format(RecordSearchText_TextBox.Uid, System.Web.HttpUtility.UrlEncode(RecordSearchText_TextBox.Text.ToString(), Encoding.GetEncoding("UTF-8"))));
                    break;
            }
        }
        #endregion

        #region 组件效果
        //组件边框鼠标按钮事件
        private void Bor_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each card Border carries its target in Uid; appending an empty string turns a null
            // Uid into an empty string before TagAdd.
            Register._window.TagAdd((sender as Border).Uid + "");//添加标签页
        }

        //组件边框鼠标事件
        private void Bor_MouseEnter(object sender, MouseEventArgs e)
        {
            // EngineOptionsText_Bor recolors its existing effect and brush in place, so XAML must
            // give it a DropShadowEffect and an unfrozen SolidColorBrush, or this throws. Any
            // other Border gets a new glow.
            Border Bor = sender as Border;
            string name = Bor.Name;

            switch (name)
            {
                case "EngineOptionsText_Bor":
                    DropShadowEffect Effect = Bor.Effect as DropShadowEffect;
                    Effect.Color = Register.ToColor("FF0FCA01");

                    SolidColorBrush Brush = Bor.BorderBrush as SolidColorBrush;
                    Brush.Color = Register.ToColor("FF0FCA01");//设置边框颜色

                    // The relative path swaps the search icon to 九宫格搜索2.png; Bor_MouseLeave puts
                    // 九宫格搜索1.png back.
                    EngineOptionsUp_Img.Source = new BitmapImage(new Uri("../Images/九宫格搜索2.png", UriKind.Relative));
                    break;
                default:
                    DropShadowEffect Effect2 = new DropShadowEffect();
                    Effect2.Color = Register.ToColor("FF54C11A");//设置边框阴影发光颜色
                    Effect2.ShadowDepth = 0;//将阴影锐化

                    Bor.Effect = Effect2;
                    // A hovered card is fully opaque; leaving restores the slider value (see
                    // Bor_MouseLeave).
                    Bor.Opacity = 1;
                    break;
            }
        }

        //组件边框鼠标事件
        private void Bor_MouseLeave(object sender, MouseEventArgs e)
        {
            // Reverses Bor_MouseEnter: the search box returns to its neutral colors and icon, and
            // any other Border loses its glow and takes the card slider's opacity again.
            Border Bor = sender as Border;
            string name = Bor.Name;
            switch (name)
            {
                case "EngineOptionsText_Bor":
                    DropShadowEffect Effect = Bor.Effect as DropShadowEffect;
                    Effect.Color = Register.ToColor("FFE4E3E1");

                    SolidColorBrush Brush = Bor.BorderBrush as SolidColorBrush;
                    Brush.Color = Register.ToColor("FFE4E3E1");//设置边框颜色

                    EngineOptionsUp_Img.Source = new BitmapImage(new Uri("../Images/九宫格搜索1.png", UriKind.Relative));
                    break;
                default:
                    // Setting Effect to null removes whatever effect the Border has, not only the
                    // glow added on enter.
                    Bor.Effect = null;
                    Bor.Opacity = RecommendedCardCard_Slider.Value;
                    break;
            }
        }
        #endregion

        #region 文字部分的点击效果
        //九宫格文字部分MoushEnter显示可点击背景
        private void TextBlock_MouseEnter(object sender, MouseEventArgs e)
        {
            // A second box, TextBlockMobileBackground, follows the label under the mouse with the
            // same 6-unit offset, while TextBlockClickBackground stays on the selected label.
            TextBlock txt = sender as TextBlock;
            // Thickness is a struct, so the margin is edited on a copy and assigned back;
            // Margin.Left cannot be set directly on the property.
            Thickness margin = TextBlockMobileBackground.Margin;

            TextBlockMobileBackground.Visibility = Visibility.Visible;

            margin.Left = txt.Margin.Left - 6;
            TextBlockMobileBackground.Margin = margin;
        }

        //九宫格文字部分MoushLeave不可点击背景
        private void TextBlock_MouseLeave(object sender, MouseEventArgs e)
        {
            // Only the hover box is hidden; the selection box stays where the last click put it.
            TextBlockMobileBackground.Visibility = Visibility.Collapsed;
        }

        //九宫格文字部分选择背景
        private void TextBlock_LeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // All seven labels go dark before the clicked one turns white, so one label looks
            // selected.
            SolidColorBrush sbrush = new SolidColorBrush(Register.ToColor("#FF2C2C2C"));
            Web_TextBlock.Foreground = sbrush;
            News_TextBlock.Foreground = sbrush;
            Video_TextBlock.Foreground = sbrush;
            Image_TextBlock.Foreground = sbrush;
            Music_TextBlock.Foreground = sbrush;
            Map_TextBlock.Foreground = sbrush;
            KnowTextBlock.Foreground = sbrush;

            TextBlock txt = sender as TextBlock;
            Thickness margin = TextBlockClickBackground.Margin;

            margin.Left = txt.Margin.Left - 6;
            TextBlockClickBackground.Margin = margin;
            txt.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));

            // The type Uid is copied on every pick, so checking the box later saves the type shown.
            TextBlockClickBackground.Uid = txt.Uid;//将Uid的值赋给搜索时选择引擎的Body的Name用于使用搜索
            // The type is saved only while the RecordSearchType flag in Register.conf is true; the
            // load handler's switch restores only Uids that parse to 1 through 7.
            if (Convert.ToBoolean(Register.conf.RecordSearchType))
            {
                Register.conf.RSRecordSearchType = Convert.ToInt32(TextBlockClickBackground.Uid);
                Register.IniWriteValue(@"RecordSearch", @"RSRecordSearchType", TextBlockClickBackground.Uid.ToString(), @"Conf\Recommended.ini");
            }
        }
        #endregion

        #region 设置CheckBox的选择操作
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Each checkbox writes its flag to Register.conf and under RConfigure. The cast
            // (bool)check.IsChecked throws if a checkbox is in its null third state.
            CheckBox check = sender as CheckBox;
            switch (check.Name)
            {
                case "RecommendedNewTag_CheckBox":
                    Register.conf.RecommendedNewTag = (bool)check.IsChecked;
                    Register.IniWriteValue(@"RConfigure", @"RecommendedNewTag", ((bool)check.IsChecked).ToString(), @"Conf\Recommended.ini");
                    break;
                case "RecordSearchEngine_CheckBox":
                    Register.conf.RecordSearchEngine = (bool)check.IsChecked;
                    // Turning remembering on saves the engine shown now, so the stored number
                    // matches the display without another pick; turning it off leaves the last
                    // stored number in place.
                    if ((bool)check.IsChecked == true)
                    {
                        Register.conf.RSRecordSearchEngine = Convert.ToInt32(EngineOptions_Img.Uid);
                        Register.IniWriteValue(@"RecordSearch", @"RSRecordSearchEngine", EngineOptions_Img.Uid.ToString(), @"Conf\Recommended.ini");
                    }
                    Register.IniWriteValue(@"RConfigure", @"RecordSearchEngine", ((bool)check.IsChecked).ToString(), @"Conf\Recommended.ini");
                    break;
                case "RecordSearchType_CheckBox":
                    Register.conf.RecordSearchType = (bool)check.IsChecked;
                    // Likewise for the search type, taken from the Uid most recently copied onto
                    // TextBlockClickBackground.
                    if ((bool)check.IsChecked == true)
                    {
                        Register.conf.RSRecordSearchType = Convert.ToInt32(TextBlockClickBackground.Uid);
                        Register.IniWriteValue(@"RecordSearch", @"RSRecordSearchType", TextBlockClickBackground.Uid.ToString(), @"Conf\Recommended.ini");
                    }
                    Register.IniWriteValue(@"RConfigure", @"RecordSearchType", ((bool)check.IsChecked).ToString(), @"Conf\Recommended.ini");
                    break;
            }
        }
        #endregion
    }
}
