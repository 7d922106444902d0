/*
 * Drives a WPF page with background, opacity and search settings. Mouse handlers on named borders
 * switch the page background between a white fill, four bundled images under Conf and a file the
 * user picks. Two sliders set the opacity of the page background and of the borders in
 * RecommendedMap_Wp. Each choice is written to Conf\\Recommended.ini through
 * Register.IniWriteValue, and most are also stored in Register.conf, which the Loaded handler
 * reads to rebuild the same state. Search runs on Uids: the chosen engine grid's Uid becomes a
 * format template held in RecordSearchText_TextBox.Uid, and its image Uid is the engine number
 * that gets saved.
 */
using SkinBlueGreen.Controls;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Web;
using System.IO;

namespace SkinBlueGreen.Pages
{
    /// <summary>
    /// RecommendedCard.xaml 的交互逻辑
    /// </summary>
    public partial class RecommendedCard : Page
    {
        public RecommendedCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 背景设置
        /// </summary>
        private void Bor_LeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //移除之前得到主题色
            DropShadowEffect m = new DropShadowEffect();
            // One DropShadowEffect and one brush are shared by all five swatch borders, so the
            // grey reset is one object each. ShadowDepth 0 puts the shadow directly under the
            // border, so it shows as an even glow on every side rather than an offset drop.
            m.Color = Register.ToColor("#FFE0E0E0");
            m.ShadowDepth = 0;
            R_0_Bor.Effect = m;
            R_1_Bor.Effect = m;
            R_2_Bor.Effect = m;
            R_3_Bor.Effect = m;
            R_4_Bor.Effect = m;

            SolidColorBrush solidColor = new SolidColorBrush();
            solidColor.Color =Register.ToColor("#FFE0E0E0");
            R_0_Bor.BorderBrush = solidColor;
            R_1_Bor.BorderBrush = solidColor;
            R_2_Bor.BorderBrush = solidColor;
            R_3_Bor.BorderBrush = solidColor;
            R_4_Bor.BorderBrush = solidColor;

            // The sender must be a Border. Any other element makes bor null, and reading bor.Name
            // below then throws.
            Border bor = sender as Border;
            // d and borderBrush are attached to the clicked border before their colours are known.
            // Each case below then sets Color on these same objects, and because the border holds
            // references to them, the highlight appears without assigning them again. A path that
            // sets no colour, such as a cancelled file dialog, leaves them at their default
            // colours.
            DropShadowEffect d = new DropShadowEffect();
            SolidColorBrush  borderBrush =new SolidColorBrush();
            // The settings border is kept out of the swatch highlight. The reset above also
            // touches only R_0 to R_4, so the settings border's own effect is never changed here.
            if (bor.Name != "RecommendedSetUp_Bor")
            {
                d.ShadowDepth = 0;
                bor.Effect = d;
                bor.BorderBrush = borderBrush;
            }

            ImageBrush img = new ImageBrush();
            switch (bor.Name)
            {
                //开启设置窗口
                case "RecommendedSetUp_Bor":
                    // Each click on the settings border flips RecommendedSetUpWin_Bor between
                    // Collapsed and Visible. Hidden counts as not Collapsed, so it becomes
                    // Collapsed.
                    if (RecommendedSetUpWin_Bor.Visibility == Visibility.Collapsed)
                    {
                        RecommendedSetUpWin_Bor.Visibility = Visibility.Visible;
                    }
                    else { RecommendedSetUpWin_Bor.Visibility = Visibility.Collapsed; }
                    break;
                // This is the white-fill swatch. The empty Background value written here is what
                // RecommendedCard_Page_Loaded reads as "no image" and turns back into a white
                // brush.
                case "R_0_Bor":
                    SolidColorBrush solid = new SolidColorBrush();
                    solid.Color = Register.ToColor("#FFFFFFFF");
                    Background = solid;
                    // Opacity belongs to the brush object, not to the page. A new brush starts at
                    // 1, so the slider value is copied onto it after every background change.
                    Background.Opacity = RecommendedCard_Slider.Value;
                    d.Color = Register.ToColor("FF0FCA01");
                    borderBrush.Color= Register.ToColor("FF0FCA01");
                    Register.IniWriteValue("RConfigure", "Background", "","Conf\\Recommended.ini");
                    break;
                // The bundled swatches load Conf/R_n.jpg by absolute path from the working
                // directory. Only the file name is stored, and Loaded joins it back onto <working
                // dir>/Conf/.
                case "R_1_Bor":
                    img.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_1.jpg", UriKind.Absolute));
                    Background = img;
                    Background.Opacity = RecommendedCard_Slider.Value;
                    d.Color = Register.ToColor("FF0FCA01");
                    borderBrush.Color = Register.ToColor("FF0FCA01");
                    Register.IniWriteValue("RConfigure", "Background", "R_1.jpg", "Conf\\Recommended.ini");
                    break;
                case "R_2_Bor":
                    img.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_2.jpg", UriKind.Absolute));
                    Background = img;
                    Background.Opacity = RecommendedCard_Slider.Value;
                    d.Color = Register.ToColor("FF0FCA01");
                    borderBrush.Color = Register.ToColor("FF0FCA01");
                    Register.IniWriteValue("RConfigure", "Background", "R_2.jpg", "Conf\\Recommended.ini");
                    break;
                case "R_3_Bor":
                    img.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_3.jpg", UriKind.Absolute));
                    Background = img;
                    Background.Opacity = RecommendedCard_Slider.Value;
                    d.Color = Register.ToColor("FF0FCA01");
                    borderBrush.Color = Register.ToColor("FF0FCA01");
                    Register.IniWriteValue("RConfigure", "Background", "R_3.jpg", "Conf\\Recommended.ini");
                    break;
                case "R_4_Bor":
                    img.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_4.jpg", UriKind.Absolute));
                    Background = img;
                    Background.Opacity = RecommendedCard_Slider.Value;
                    d.Color = Register.ToColor("FF0FCA01");
                    borderBrush.Color = Register.ToColor("FF0FCA01");
                    Register.IniWriteValue("RConfigure", "Background", "R_4.jpg", "Conf\\Recommended.ini");
                    break;
                //获取本地图片背景
                case "R_Bor":
                    // For a custom background, the chosen file is copied to Conf/R.jpg, replacing
                    // any earlier pick, and "R.jpg" is the value saved. The page therefore reloads
                    // from the copy even if the source file later moves or is deleted.
                    System.Windows.Forms.OpenFileDialog leo_openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    // Only FileName, the first selected file, is read below, so picking several
                    // files applies just one of them.
                    leo_openFileDialog.Multiselect = true;//该值确定是否可以选择多个文件
                    leo_openFileDialog.Title = "请选择文件";
                    leo_openFileDialog.Filter = "Image Files(*.BMP;*.JPG;*.PNG)|*.BMP;*.JPG;*.PNG";
                    // Cancelling the dialog skips the whole branch, so the background and the ini
                    // entry stay as they were.
                    if (leo_openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        //得到文件的路径
                        string fileName = leo_openFileDialog.FileName;
                        //将图片保存程序目录下
                        File.Copy(fileName, Environment.CurrentDirectory + "/Conf/R.jpg", true);
                        //字符串转图片设计以免图片被占用
                        BinaryReader br = new BinaryReader(File.OpenRead(fileName));
                        // The whole file is read into byteData, with its size taken from
                        // FileInfo.Length cast to int, before any bitmap is built.
                        FileInfo fi = new FileInfo(fileName);
                        Byte[] byteData = br.ReadBytes((int)fi.Length);
                        br.Close();
                        // BeginInit and EndInit bracket the StreamSource assignment, so the image
                        // is decoded from the in-memory copy of the bytes.
                        BitmapImage bi = new BitmapImage();
                        bi.BeginInit();
                        bi.StreamSource = new MemoryStream(byteData);
                        bi.EndInit();
                        img.ImageSource = bi;
                        Background = img;
                        Background.Opacity = RecommendedCard_Slider.Value;
                        d.Color = Register.ToColor("FF0FCA01");
                        borderBrush.Color = Register.ToColor("FF0FCA01");
                        Register.IniWriteValue("RConfigure", "Background", "R.jpg", "Conf\\Recommended.ini");
                    }
                    break;
            }
        }
        #region 推荐名片
        /// <summary>
        /// Rebuilds the page from Register.conf: swatch thumbnails, the background brush and its
        /// opacity, both slider positions, card opacity, the three checkboxes, and the remembered
        /// engine and category. The saved engine and category are applied whether or not the
        /// matching remember checkbox is set.
        /// </summary>
        private void RecommendedCard_Page_Loaded(object sender, RoutedEventArgs e)
        {
            //初始化背景透明度
            ImageBrush r1 = new ImageBrush();
            // The swatch borders show the smaller _1 image variants, while a click loads the full
            // R_n.jpg as the page background. The white swatch R_0_Bor gets no image here.
            r1.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_1_1.jpg", UriKind.Absolute));
            R_1_Bor.Background = r1;
            ImageBrush r2 = new ImageBrush();
            r2.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_2_1.jpg", UriKind.Absolute));
            R_2_Bor.Background = r2;
            ImageBrush r3 = new ImageBrush();
            r3.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_3_1.jpg", UriKind.Absolute));
            R_3_Bor.Background = r3;
            ImageBrush r4 = new ImageBrush();
            r4.ImageSource = new BitmapImage(new Uri(Environment.CurrentDirectory + "/Conf/R_4_1.jpg", UriKind.Absolute));
            R_4_Bor.Background = r4;
            // An empty Background means a white fill. Any other value is a file name under Conf;
            // for example, "R_2.jpg" gives <working dir>/Conf/R_2.jpg.
            if (Convert.ToString(Register.conf.Background) != "")
            {
                ImageBrush img = new ImageBrush();
                string conf=Environment.CurrentDirectory+"/Conf/"+Convert.ToString(Register.conf.Background);
                // The bytes are read and the reader closed before decoding, so no handle stays
                // open on a file such as Conf/R.jpg. That lets a later custom pick overwrite it
                // with File.Copy.
                BinaryReader br = new BinaryReader(File.OpenRead(conf));
                FileInfo fi = new FileInfo(conf);
                Byte[] byteData = br.ReadBytes((int)fi.Length);
                br.Close();
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.StreamSource = new MemoryStream(byteData);
                bi.EndInit();
                img.ImageSource = bi;
                Background = img;
            }
            else
            {
                SolidColorBrush solidBrush = new SolidColorBrush();
                solidBrush.Color = Register.ToColor("#FFFFFFFF");
                Background = solidBrush;
            }
            // The opacity is applied once here to whichever brush was chosen above.
            // Slider_ValueChanged keeps it in step afterwards.
            Background.Opacity =Convert.ToDouble(Register.conf.Opacity);

            //调整不透明滑块
            RecommendedCard_Slider.Value =Convert.ToDouble(Register.conf.Opacity);
            RecommendedCardCard_Slider.Value =Convert.ToDouble(Register.conf.RecommendedCardCardOpacity);
            //调整推荐名片不透明度
            foreach (Border b in RecommendedMap_Wp.Children)
            {
                // The foreach casts each child of RecommendedMap_Wp to Border, so a non-Border
                // child there throws InvalidCastException.
                b.Opacity = RecommendedCardCard_Slider.Value;
            }

            //初始化是否开启最新 推荐名片 的按钮
            if (Convert.ToBoolean(Register.conf.RecommendedNewTag))
            {
                // IsChecked is set in both branches so each box matches the saved flag rather than
                // its XAML default.
                RecommendedNewTag_CheckBox.IsChecked = true;
            }
            else { RecommendedNewTag_CheckBox.IsChecked = false; }
            if (Convert.ToBoolean(Register.conf.RecordSearchEngine))
            {
                RecordSearchEngine_CheckBox.IsChecked = true;
            }
            else { RecordSearchEngine_CheckBox.IsChecked = false; }
            if (Convert.ToBoolean(Register.conf.RecordSearchType))
            {
                RecordSearchType_CheckBox.IsChecked = true;
            }
            else { RecordSearchType_CheckBox.IsChecked = false; }
            
            #region 记忆  搜索分类 、 搜索引擎
            //得到保存的搜索引擎
            Grid engineGrid = wrapPanel.Children[Register.conf.RSRecordSearchEngine - 1] as Grid;
            // engineGrid is the child at position RSRecordSearchEngine - 1, so a saved 1 picks Baidu_Grid,
            // the first grid in wrapPanel. The Image Uids run 1 to 6 in the same order as the
            // grids, which keeps the saved number and the position in step. A saved value outside
            // 1..6 throws here.
            Image engineImg = engineGrid.Children[0] as Image;
            // The button image and its Uid are copied from the saved engine's grid. The grid's own
            // Uid goes to the text box, where it serves as the String.Format template for
            // searches.
            EngineOptions_Img.Source = engineImg.Source;
            EngineOptions_Img.Uid = engineImg.Uid;
            RecordSearchText_TextBox.Uid = engineGrid.Uid;

            //记忆搜索分类
            SolidColorBrush solidColor = new SolidColorBrush(Color.FromArgb(255, 44, 44, 44));
            // All seven category labels are reset to dark grey (44, 44, 44) first, so only the one
            // picked below ends up white. TextBlock_LeftButtonUp repeats the same reset.
            Web_TextBlock.Foreground = solidColor;
            News_TextBlock.Foreground = solidColor;
            Video_TextBlock.Foreground = solidColor;
            Image_TextBlock.Foreground = solidColor;
            Music_TextBlock.Foreground = solidColor;
            Map_TextBlock.Foreground = solidColor;
            KnowTextBlock.Foreground = solidColor;
            // Saved values 1 to 7 map to Web, News, Video, Image, Music, Map and Know, in that
            // order. Any other number leaves every label grey and the highlight where XAML put it.
            // TextBlockClickBackground.Uid is not set here, so it keeps its XAML value until a
            // label is clicked.
            switch (Convert.ToInt32(Register.conf.RSRecordSearchType))
            {
                case 1:
                    // Thickness is a struct, so the margin is copied, edited and assigned back.
                    // The highlight sits 6 units left of the label; for example, a label at Left
                    // 80 puts the highlight at Left 74.
                    Thickness tnsx1 = TextBlockClickBackground.Margin;
                    tnsx1.Left = Web_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = tnsx1;
                    Web_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 2:
                    Thickness tnsx2 = TextBlockClickBackground.Margin;
                    tnsx2.Left = News_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = tnsx2;
                    News_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 3:
                    Thickness tnsx3 = TextBlockClickBackground.Margin;
                    tnsx3.Left = Video_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = tnsx3;
                    Video_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 4:
                    Thickness tnsx4 = TextBlockClickBackground.Margin;
                    tnsx4.Left = Image_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = tnsx4;
                    Image_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 5:
                    Thickness tnsx5 = TextBlockClickBackground.Margin;
                    tnsx5.Left = Music_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = tnsx5;
                    Music_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 6:
                    Thickness tnsx6 = TextBlockClickBackground.Margin;
                    tnsx6.Left = Map_TextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = tnsx6;
                    Map_TextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
                case 7:
                    Thickness tnsx7 = TextBlockClickBackground.Margin;
                    tnsx7.Left = KnowTextBlock.Margin.Left - 6;
                    TextBlockClickBackground.Margin = tnsx7;
                    KnowTextBlock.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
                    break;
            }
            #endregion

        }
        #endregion
        #region 设置窗口  滑块改变值
        /// <summary>
        /// Serves both sliders, told apart by Name. The page slider sets the background brush
        /// opacity, and the card slider sets every border in RecommendedMap_Wp. Each case stores
        /// the value in Register.conf and the ini file on every change, including each step while
        /// dragging.
        /// </summary>
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider sli = sender as Slider;
            switch (sli.Name)
            {
                case "RecommendedCard_Slider":
                    // The value goes onto the current background brush object. A later swatch
                    // click builds a new brush and copies the slider value onto it, which is how
                    // the setting survives background changes.
                    Background.Opacity = sli.Value;
                    Register.conf.Opacity = sli.Value;
                    Register.IniWriteValue("RConfigure", "Opacity", sli.Value.ToString(), "Conf\\Recommended.ini");
                    break;
                case "RecommendedCardCard_Slider":
                    // Bor_MouseLeave resets a border's Opacity to this slider's value, so hovering
                    // a card does not lose the setting made here.
                    foreach (Border b in RecommendedMap_Wp.Children)
                    {
                        b.Opacity = sli.Value;
                    }
                    Register.conf.RecommendedCardCardOpacity = sli.Value;
                    Register.IniWriteValue("RConfigure", "RecommendedCardCardOpacity", sli.Value.ToString(), "Conf\\Recommended.ini");
                    break;
            }
        }
        #endregion

        #region 搜索按钮 & 搜索引擎图标
        private void Img_LeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;
            switch (img.Name)
            {
                // Toggles the engine list with the same Collapsed/Visible flip used for the
                // settings panel.
                case "EngineOptions_Img":
                    if (EngineOptions_Bor.Visibility == Visibility.Collapsed)
                    {
                        EngineOptions_Bor.Visibility = Visibility.Visible;
                    }
                    else { EngineOptions_Bor.Visibility = Visibility.Collapsed; }
                    break;
                // The typed text is URL-encoded as UTF-8 and placed in the {0} slot of the
                // template held in the text box Uid. For example, the template "...?q={0}" with
                // the text "a b" gives "...?q=a+b", and the result goes to
                // Register._window.TagAdd. A template without {0} drops the text, and unmatched
                // braces in it make String.Format throw.
                case "EngineOptionsUp_Img":
                    Register._window.TagAdd(String.Format(RecordSearchText_TextBox.Uid, HttpUtility.UrlEncode(RecordSearchText_TextBox.Text, System.Text.Encoding.GetEncoding("UTF-8"))));
                    break;
            }
        }

        /// <summary>
        /// 选中  改变搜索引擎内容  
        /// </summary>
        private void Grid_LeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clears the highlight on all six engine grids, then copies the clicked grid's image
            // and both Uids onto the search controls.
            Grid g = sender as Grid;
            SolidColorBrush selectedBrush = new SolidColorBrush();
            selectedBrush.Color = Register.ToColor("FFEAEAEA");

            Baidu_Grid.Background = null;
            BiYing_Grid.Background = null;
            GuGe_Grid.Background = null;
            QH360_Grid.Background = null;
            ShouGou_Grid.Background = null;
            TaoBao_Grid.Background = null;
            //赋予皮肤
            Image engineImg = g.Children[0] as Image;
            // The image Uid is the engine number that gets saved and later used by Loaded as a
            // 1-based index into wrapPanel. The grid Uid is the search template.
            EngineOptions_Img.Source = engineImg.Source;
            EngineOptions_Img.Uid = engineImg.Uid;

            RecordSearchText_TextBox.Uid = g.Uid;
            //给选中
            g.Background = selectedBrush;
            // The choice is saved only while remembering is on; otherwise it lasts until the page
            // loads again and the saved engine comes back. The image Uid must be numeric, or
            // Convert.ToInt32 throws.
            if (RecordSearchEngine_CheckBox.IsChecked == true)
            {
                Register.conf.RSRecordSearchEngine = Convert.ToInt32(EngineOptions_Img.Uid);
                Register.IniWriteValue("RecordSearch", "RSRecordSearchEngine", EngineOptions_Img.Uid, "Conf\\Recommended.ini");
            }
            // Closes the list after a pick, leaving the toggle driven by EngineOptions_Img in its
            // Collapsed state.
            EngineOptions_Bor.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// For EngineOptionsText_Bor, the effect and brush set in XAML are recoloured in place.
        /// That needs them to be a DropShadowEffect and a SolidColorBrush that are not frozen. Any
        /// other border gets a new green glow and full opacity.
        /// </summary>
        private void Bor_MouseEnter(object sender, MouseEventArgs e)
        {
            Border bor = sender as Border;
            if (bor.Name == "EngineOptionsText_Bor")
            {
                DropShadowEffect effect = bor.Effect as DropShadowEffect;
                effect.Color = Register.ToColor("FF0FCA01");
                SolidColorBrush brush = bor.BorderBrush as SolidColorBrush;
                brush.Color = Register.ToColor("FF0FCA01");
                // Swaps the search icon to its hover image; Bor_MouseLeave puts the other image
                // back.
                EngineOptionsUp_Img.Source = new BitmapImage(new Uri("../Images/九宫格搜索2.png", UriKind.Relative));
                return;
            }
            DropShadowEffect d = new DropShadowEffect();
            d.Color = Register.ToColor("FF54C11A");
            d.ShadowDepth = 0;
            bor.Effect = d;
            bor.Opacity = 1;
        }

        private void Bor_MouseLeave(object sender, MouseEventArgs e)
        {
            Border bor = sender as Border;
            if (bor.Name == "EngineOptionsText_Bor")
            {
                DropShadowEffect effect = bor.Effect as DropShadowEffect;
                effect.Color = Register.ToColor("FFE4E3E1");
                SolidColorBrush brush = bor.BorderBrush as SolidColorBrush;
                brush.Color = Register.ToColor("FFE4E3E1");
                EngineOptionsUp_Img.Source = new BitmapImage(new Uri("../Images/九宫格搜索1.png", UriKind.Relative));
                return;
            }
            // Leaving drops the glow and sets Opacity to the card slider value rather than the
            // border's earlier value. Every border using this handler therefore ends at that
            // value.
            bor.Effect = null;
            bor.Opacity = RecommendedCardCard_Slider.Value;
        }

        /// <summary>
        /// 分类搜索
        /// </summary>
        private void TextBlock_MouseEnter(object sender, MouseEventArgs e)
        {
            // The hover band TextBlockMobileBackground follows the pointer over the category
            // labels, using the same 6-unit offset as the click highlight. It is separate from
            // TextBlockClickBackground, so hovering never changes the selection.
            TextBlock text = sender as TextBlock;
            Thickness tns = TextBlockMobileBackground.Margin;
            TextBlockMobileBackground.Visibility = Visibility.Visible;
            tns.Left = text.Margin.Left-6;
            TextBlockMobileBackground.Margin = tns;
        }

        private void TextBlock_MouseLeave(object sender, MouseEventArgs e)
        {
            // Only hides the band; its margin stays where the last hover left it.
            TextBlockMobileBackground.Visibility = Visibility.Collapsed;
        }

        private void TextBlock_LeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            SolidColorBrush solidColor = new SolidColorBrush(Color.FromArgb(255, 44, 44, 44));
            Web_TextBlock.Foreground = solidColor;
            News_TextBlock.Foreground = solidColor;
            Video_TextBlock.Foreground = solidColor;
            Image_TextBlock.Foreground = solidColor;
            Music_TextBlock.Foreground = solidColor;
            Map_TextBlock.Foreground = solidColor;
            KnowTextBlock.Foreground = solidColor;

            // The clicked label becomes the selection: the click highlight moves under it, and its
            // text turns white while the other labels stay grey.
            TextBlock text = sender as TextBlock;
            Thickness tnss = TextBlockClickBackground.Margin;
            tnss.Left = text.Margin.Left-6;
            TextBlockClickBackground.Margin = tnss;
            text.Foreground = new SolidColorBrush(Register.ToColor("#FFFFFFFF"));
            #region
            // The highlight always carries the category shown, so CheckBox_Click saves that one.
            TextBlockClickBackground.Uid = text.Uid;
            // The category is stored only while its remember flag in Register.conf is set. The
            // label's Uid must be numeric for Convert.ToInt32.
            if (Convert.ToBoolean(Register.conf.RecordSearchType))
            {
                //记忆搜索分类
                Register.conf.RSRecordSearchType = Convert.ToInt32(TextBlockClickBackground.Uid);
                Register.IniWriteValue("RecordSearch", "RSRecordSearchType", TextBlockClickBackground.Uid, "Conf\\Recommended.ini");
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Each checkbox writes its flag to Register.conf and to the RConfigure section. Turning a
        /// remember option on also saves the current engine or category at once, so the stored
        /// value matches what is on screen. Turning it off leaves the last saved value in the
        /// RecordSearch section.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox c = sender as CheckBox;
            switch (c.Name)
            {
                case "RecommendedNewTag_CheckBox":
                    // IsChecked is a bool?. Convert.ToBoolean turns the boxed null of an
                    // indeterminate box into false, so a flag is never saved as empty.
                    Register.conf.RecommendedNewTag =Convert.ToBoolean(RecommendedNewTag_CheckBox.IsChecked);
                    Register.IniWriteValue("RConfigure", "RecommendedNewTag", (Convert.ToBoolean(RecommendedNewTag_CheckBox.IsChecked)).ToString(), "Conf\\Recommended.ini");
                    break;
                case "RecordSearchEngine_CheckBox":
                    Register.conf.RecordSearchEngine = Convert.ToBoolean(RecordSearchEngine_CheckBox.IsChecked);
                    if (Convert.ToBoolean(RecordSearchEngine_CheckBox.IsChecked))
                    {
                        Register.conf.RSRecordSearchEngine = Convert.ToInt32(EngineOptions_Img.Uid);
                        Register.IniWriteValue("RecordSearch", "RSRecordSearchEngine", EngineOptions_Img.Uid, "Conf\\Recommended.ini");
                    }
                    Register.IniWriteValue("RConfigure", "RecordSearchEngine", (Convert.ToBoolean(RecordSearchEngine_CheckBox.IsChecked)).ToString(), "Conf\\Recommended.ini");
                    break;
                case "RecordSearchType_CheckBox":
                    Register.conf.RecordSearchType = Convert.ToBoolean(RecordSearchType_CheckBox.IsChecked);
                    if (Convert.ToBoolean(RecordSearchType_CheckBox.IsChecked))
                    {
                        Register.conf.RSRecordSearchType = Convert.ToInt32(TextBlockClickBackground.Uid);
                        Register.IniWriteValue("RecordSearch", "RSRecordSearchType", TextBlockClickBackground.Uid, "Conf\\Recommended.ini");
                    }
                    Register.IniWriteValue("RConfigure", "RecordSearchType", (Convert.ToBoolean(RecordSearchType_CheckBox.IsChecked)).ToString(), "Conf\\Recommended.ini");
                    break;
            }
        }

        private void RecordSearchText_TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as a click on EngineOptionsUp_Img; other keys do nothing.
            switch (e.Key)
            {
                case Key.Enter:
                    Register._window.TagAdd(String.Format(RecordSearchText_TextBox.Uid, HttpUtility.UrlEncode(RecordSearchText_TextBox.Text, System.Text.Encoding.GetEncoding("UTF-8"))));
                    break;
            }
        }
        /// <summary>
        /// 推荐名片
        /// </summary>
        private void Bor_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each card border carries its target in its own Uid and passes it to TagAdd as is,
            // without the template formatting that searches use.
            Register._window.TagAdd((sender as Border).Uid);
        }
    }
}
