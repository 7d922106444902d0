/*
 * Static bridge between the host program and this skin. The host stores its window and settings
 * object here, both used late-bound through dynamic, and Skin's constructor stores itself in skin.
 * Tabs are built as named element trees inside skin.TagSet_Grid, positioned, then selected through
 * skin.SetUpTag, with the selected id kept in WebId; ResetTabBar replays the host's whole tab
 * table after a skin change. The class also wraps INI reading and writing through kernel32 and
 * parses #AARRGGBB text. skin must be set before any tab method runs, and conf before
 * NawTagPosition is consulted.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

namespace SkinBlueGreen.Controls
{
    /// <summary>
    /// 注册类，主程序通过反射向皮肤注入窗口与配置，并由此添加标签
    /// </summary>
    public static class Register
    {
        /// <summary>
        /// 注册窗口对象（主窗口，按成员名调用）
        /// </summary>
        public static dynamic _window;

        /// <summary>
        /// 注册皮肤对象，由Skin的构造函数设置
        /// </summary>
        public static Skin skin;

        /// <summary>
        /// 注册配置参数（主程序的Conf，按成员名调用）
        /// </summary>
        public static dynamic conf;

        /// <summary>
        /// Kept as dynamic, so members used elsewhere, such as TagAdd or WindowState, are looked up
        /// by name at run time, and a missing one fails only when it is called.
        /// </summary>
        public static void RegWindow(Window win)
        {
            _window = win;
        }

        /// <summary>
        /// The same late binding applies to the settings: conf.NawTagPosition, conf.Version or
        /// conf.HaoIeReg() resolve against whatever object the host passed.
        /// </summary>
        public static void RegConfigure(object obj)
        {
            conf = obj;
        }

        /// <summary>
        /// 向标签区域添加标签，位置按NawTagPosition
        /// </summary>
        public static void RegAddTag(string webID, string webText, Image webLogo)
        {
            AddTag(webID, webText, webLogo, null);
        }

        /// <summary>
        /// 在指定位置添加标签
        /// </summary>
        public static void RegAddTagJgg(string webID, string webText, Image webLogo, int index)
        {
            // index is used as given, so it must lie between 0 and the current child count, or
            // Insert throws.
            AddTag(webID, webText, webLogo, index);
        }

        /// <summary>
        /// Builds one tab header (outer border, click border, three background images, logo, title,
        /// close image), registers each part under its name plus webID in TagSet_Grid, places it at
        /// index (or, without one, where NawTagPosition says) and selects it.
        /// </summary>
        private static void AddTag(string webID, string webText, Image webLogo, int? index)
        {
            Border outer = new Border();
            outer.Uid = webID;
            // webID becomes part of every element Name. It must be valid in a WPF name, and the
            // digits of a process id are, after the letter prefix. It must also be unique among
            // open tabs, since registering the same name twice in TagSet_Grid's scope throws.
            outer.Name = "TagOuter_Bor" + webID;
            outer.HorizontalAlignment = HorizontalAlignment.Left;
            outer.Width = 160;
            outer.ToolTip = webText;
            Panel.SetZIndex(outer, 2);
            Grid grid = new Grid();
            outer.Child = grid;
            Border tagbor = new Border();
            tagbor.Uid = webID;
            tagbor.Name = "Tag_Bor" + webID;
            tagbor.MouseLeftButtonUp += new MouseButtonEventHandler(skin.TagBor_MouseLeftButtonUp);
            tagbor.MouseLeftButtonDown += new MouseButtonEventHandler(skin.TagBor_MouseLeftButtonDown);
            tagbor.MouseRightButtonUp += new MouseButtonEventHandler(skin.TagBor_MouseRightButtonUp);
            // The 14-unit right margin leaves the close image outside this click area; the
            // transparent brush keeps the border hit-testable.
            tagbor.Margin = new Thickness(0, 0, 14, 0);
            tagbor.Background = new SolidColorBrush(ToColor("#00000000"));
            Panel.SetZIndex(tagbor, 2);
            grid.Children.Add(tagbor);
            Image tagcentre = TagImage("TagCentre_Img" + webID, "Images/标签1-2.png", HorizontalAlignment.Stretch);
            tagcentre.Stretch = Stretch.UniformToFill;
            tagcentre.Margin = new Thickness(3, 0, 3, 0);
            grid.Children.Add(tagcentre);
            Image TagLeft = TagImage("TagLeft_Img" + webID, "Images/标签1-1.png", HorizontalAlignment.Left);
            grid.Children.Add(TagLeft);
            Image TagRight = TagImage("TagRight_Img" + webID, "Images/标签1-3.png", HorizontalAlignment.Right);
            Panel.SetZIndex(TagRight, 1);
            grid.Children.Add(TagRight);
            Image WebLogo = new Image();
            WebLogo.Name = "WebLogo" + webID;
            // A new Image takes only the Source, because an element can have one parent and the
            // caller's Image stays where it is.
            WebLogo.Source = webLogo.Source;
            WebLogo.VerticalAlignment = VerticalAlignment.Center;
            WebLogo.HorizontalAlignment = HorizontalAlignment.Left;
            WebLogo.Margin = new Thickness(5, 0, 0, 0);
            WebLogo.Width = 17;
            WebLogo.Height = 17;
            grid.Children.Add(WebLogo);
            TextBlock textblock = new TextBlock();
            textblock.Name = "Tag_Text" + webID;
            textblock.Text = webText;
            textblock.HorizontalAlignment = HorizontalAlignment.Center;
            textblock.VerticalAlignment = VerticalAlignment.Center;
            textblock.Margin = new Thickness(28, 6, 12, 5);
            textblock.TextTrimming = TextTrimming.CharacterEllipsis;
            grid.Children.Add(textblock);
            Image image = new Image();
            image.Name = "Tag_Esc" + webID;
            image.Uid = webID;
            image.Source = new BitmapImage(new Uri("Images/标签关闭1.png", UriKind.Relative));
            image.HorizontalAlignment = HorizontalAlignment.Right;
            image.Margin = new Thickness(0, 0, 5, 0);
            image.Width = 9;
            image.Height = 9;
            Panel.SetZIndex(image, 1);
            image.MouseEnter += new MouseEventHandler(skin.Image_MouseEnter);
            image.MouseLeave += new MouseEventHandler(skin.Image_MouseLeave);
            image.MouseLeftButtonUp += new MouseButtonEventHandler(skin.TagEsc_MouseLeftButtonUp);
            grid.Children.Add(image);
            // The skin's tab handlers unregister all eight names when a tab closes.
            foreach (FrameworkElement part in new FrameworkElement[] { outer, tagbor, tagcentre, TagLeft, TagRight, WebLogo, textblock, image })
            {
                // Elements created in code are findable through FindName only once registered;
                // setting Name alone is not enough.
                skin.TagSet_Grid.RegisterName(part.Name, part);
            }
            // TagSet_Grid ends with two fixed children, so a new tab goes before them at the latest.
            // NawTagPosition 0 puts it after the selected tab, 1 before it, 2 at the end, any
            // other value at the front.
            if (index == null)
            {
                Border current = skin.TagSet_Grid.FindName("TagOuter_Bor" + WebId) as Border;
                // With only the two fixed children there is no tab yet, so conf is not read and
                // index becomes 2 - 2 = 0. For example, two fixed children plus three tabs gives
                // Count 5: NawTagPosition 2 inserts at 3, just before the fixed pair, and 0 with
                // the selected tab at index 1 inserts at 2.
                int position = skin.TagSet_Grid.Children.Count > 2 ? Convert.ToInt32(conf.NawTagPosition) : 2;
                if (position == 0)
                    index = skin.TagSet_Grid.Children.IndexOf(current) + 1;
                else if (position == 1)
                    index = skin.TagSet_Grid.Children.IndexOf(current);
                else if (position == 2)
                    index = skin.TagSet_Grid.Children.Count - 2;
                else
                    index = 0;
            }
            skin.TagSet_Grid.Children.Insert(index.Value, outer);
            // SetUpTag needs the previous id first, so WebId is overwritten only afterwards.
            skin.SetUpTag(WebId, webID);
            WebId = webID;
            skin.TagZoom();
        }

        private static Image TagImage(string name, string source, HorizontalAlignment alignment)
        {
            Image img = new Image();
            img.Name = name;
            img.VerticalAlignment = VerticalAlignment.Top;
            img.HorizontalAlignment = alignment;
            img.Stretch = Stretch.Fill;
            img.StretchDirection = StretchDirection.DownOnly;
            img.Source = new BitmapImage(new Uri(source, UriKind.Relative));
            return img;
        }

        /// <summary>
        /// 将"#AARRGGBB"文本转换为颜色
        /// </summary>
        public static Color ToColor(this string colorName)
        {
            try
            {
                // Expects eight hex digits. "#FF747474" parses to a negative int, and the shifts
                // with byte casts still yield A=FF, R=74, G=74, B=74. With six digits the top byte
                // is 0, so alpha is 0.
                int v = int.Parse(colorName.Replace("#", string.Empty), System.Globalization.NumberStyles.HexNumber);
                return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
            }
            catch (Exception ex)
            {
                // Bad text shows a message box and returns default(Color) instead of throwing.
                MessageBox.Show("十六进制颜色转换出错：" + ex.Message);
                return new Color();
            }
        }

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 写入INI配置文件
        /// </summary>
        public static void IniWriteValue(string Section, string Key, string Value, string filepath)
        {
            WritePrivateProfileString(Section, Key, Value, filepath);
        }

        /// <summary>
        /// 读取INI配置文件，没有该键时返回空串
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // GetPrivateProfileString copies at most size - 1 characters plus the terminator, so a
            // value longer than 254 characters comes back cut; a missing key yields the empty
            // default.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        /// 换皮肤后重建标签栏：webList为主程序的标签表（WebID, WebTitle, WebLogo, WebUrl），webid为选中的标签
        /// </summary>
        public static void ResetTabBar(dynamic webList, string webid)
        {
            // Each tab goes through AddTag with no index, and AddTag selects what it adds. When
            // the bar holds only the fixed pair, the first tab lands at 0. After that,
            // NawTagPosition 0 or 2 keeps the order of webList.Values, while 1 or any other value
            // reverses it.
            foreach (dynamic item in webList.Values)
            {
                AddTag(item.WebID, item.WebTitle, item.WebLogo, null);
                (skin.TagSet_Grid.FindName("Tag_Text" + item.WebID) as TextBlock).Uid = item.WebUrl;
            }
            // After the loop the last added tab is selected, so the selection moves from it to
            // webid. webid must be a key of webList, or the indexer below throws.
            skin.SetUpTag(WebId, webid);
            WebId = webid;
            skin.URL_Text.Text = webList[webid].WebUrl;
            skin.URLLogo.Source = webList[webid].WebLogo.Source;
        }

        /// <summary>
        /// 设置Border投影
        /// </summary>
        public static void SetEffect(Border bor)
        {
            DropShadowEffect dropShadow = new DropShadowEffect();
            dropShadow.Color = ToColor("#FF747474");
            // Depth 0 keeps the shadow centred on the border, so it shows as a grey glow on every
            // side rather than an offset shadow.
            dropShadow.ShadowDepth = 0;
            bor.Effect = dropShadow;
        }

        /// <summary>
        /// 打开默认浏览器设置窗口
        /// </summary>
        public static void OpenDefaultIe()
        {
            // A new window is made on each call; nothing keeps or reuses it.
            new SkinBlueGreen.DraviRix.DefaultIe().Show();
        }

        #region 皮肤基本信息（皮肤设置页按名读取）

        /// <summary>
        /// 选中的标签ID
        /// </summary>
        public static string WebId = "1";

        public static string SkinName = "蓝绿清新";
        public static string SupportedVersion = "2.8.2.4";
        public static string WindowEffects = "回弹、淡化";
        public static string ButtonEffects = "回弹、淡化";
        public static string Explanation = "蓝绿配色的皮肤组件";
        /// <summary>
        /// 是否启用光标指示器（最大化高度加上边框）
        /// </summary>
        public static Boolean SkinCheek = true;
        /// <summary>
        /// 光标指示器尺寸
        /// </summary>
        public static int SkinCheekSize = 1;
        #endregion
    }
}
