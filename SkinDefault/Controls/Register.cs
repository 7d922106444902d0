/*
 * Serves as a static bridge between a host window and this skin: it keeps references to the host
 * window, the configuration object and the Skin instance, and builds browser-style tabs inside
 * skin.TagSet_Grid. Each tab is a tree of controls whose names are a fixed prefix plus the tab id,
 * and every one is registered in the grid's name scope, so UpdateTagText, SetTag, EscTag and
 * ResetTabBar can later find them by FindName. The shared WebId field holds the selected tab id:
 * each AddTag passes the old and new id to skin.SetUpTag before overwriting it. skin must be
 * assigned before any tag or panel method runs, and conf before the three-argument AddTag. Color
 * parsing, INI access through kernel32, panel visibility, drop shadows and opening the
 * default-browser window are also routed through here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

namespace SkinDefault.Controls
{
    /// <summary>
    /// 注册类，此类可以向Haoie的后台注入值
    /// </summary>
    public static class Register
    {
        /// <summary>
        /// 注册窗口对象
        /// </summary>
        public static dynamic _window;

        /// <summary>
        /// 注册皮肤对象
        /// </summary>
        public static Skin skin;

        /// <summary>
        /// 注册配置参数
        /// </summary>
        public static dynamic conf;

        /// <summary>
        /// 向皮肤中写入MainWindow的引用进行操作
        /// </summary>
        /// <param name="win"></param>
        public static void RegWindow(Window win)
        {
            // The window is held as dynamic, so any member later used on _window is resolved only
            // at run time, and a wrong member name fails then rather than at compile time.
            _window = win;
        }
        /// <summary>
        /// 向皮肤中写入Configure.ini配置的的引用进行操作
        /// </summary>
        /// <param name="obj"></param>
        public static void RegConfigure(object obj)
        {
            // The object is kept untyped; AddTag later reads its NawTagPosition through dynamic
            // dispatch, so whatever is registered here must expose that member before a tab is
            // added.
            conf = obj;
        }
        /// <summary>
        /// 向标签区域添加标签
        /// </summary>
        /// <param name="webID"></param>
        /// <param name="webText"></param>
        /// <param name="webLogo"></param>
        public static void RegAddTag(string webID, string webText, Image webLogo)
        {
            // Delegates to the private three-argument AddTag, which picks the insertion point from
            // conf.NawTagPosition and the currently selected tab.
            SkinDefault.Controls.Register.AddTag(webID, webText, webLogo);
        }
        /// <summary>
        /// 在指定区域添加标签
        /// </summary>
        /// <param name="webID"></param>
        /// <param name="webText"></param>
        /// <param name="webLogo"></param>
        public static void RegAddTagJgg(string webID, string webText, Image webLogo, int index)
        {
            // Delegates to the four-argument AddTag, which skips the configuration and inserts the
            // tab at the given position in TagSet_Grid.Children.
            SkinDefault.Controls.Register.AddTag(webID, webText, webLogo, index);
        }

        /// <summary>
        /// Builds one tab, registers its parts by name, inserts it according to the configured
        /// position rule, then makes it the selected tab; a second call with the same webID makes
        /// RegisterName throw, because WPF name scopes reject duplicate names.
        /// </summary>
        private static void AddTag(string webID, string webText, Image webLogo)
        {
            #region 创建控件
            Border outer = new Border();
            // The Uid carries the raw tab id, so handlers that receive this element can recover
            // the id without parsing the Name.
            outer.Uid = webID;
            // Name must be a valid WPF identifier, so webID has to be made of characters allowed
            // in a name; the prefix keeps it from starting with a digit.
            outer.Name = "TagOuter_Bor" + webID;
            outer.Margin = new Thickness(0);
            outer.HorizontalAlignment = HorizontalAlignment.Left;
            outer.Width = 160;
            outer.ToolTip = webText;
            Panel.SetZIndex(outer, 2);
            Grid grid = new Grid();
            outer.Child = grid;
            Border tagbor = new Border();
            tagbor.Uid = webID;
            tagbor.Name = "Tag_Bor" + webID;
            // Click handlers sit on this inner border, not on the outer one, so the close icon can
            // handle its own click separately.
            tagbor.MouseLeftButtonUp += new MouseButtonEventHandler(skin.TagBor_MouseLeftButtonUp);
            tagbor.MouseLeftButtonDown += new MouseButtonEventHandler(skin.TagBor_MouseLeftButtonDown);
            tagbor.MouseRightButtonUp += new MouseButtonEventHandler(skin.TagBor_MouseRightButtonUp);
            // The 14-pixel right margin leaves the close icon uncovered: the icon is 9 wide with a
            // 5-pixel right margin, 9 + 5 = 14, so this border, drawn above it at ZIndex 2, never
            // overlaps it.
            tagbor.Margin = new Thickness(0, 0, 14, 0);
            Panel.SetZIndex(tagbor, 2);
            // A transparent but non-null brush makes the border hit-testable across its whole
            // area; "#00000000" parses to all four channels zero.
            tagbor.Background = new SolidColorBrush(SkinDefault.Controls.Register.ToColor("#00000000"));
            grid.Children.Add(tagbor);
            Image tagcentre = new Image();
            // DownOnly lets the three background images shrink to fit the tab but never enlarge
            // past their natural size.
            tagcentre.StretchDirection = StretchDirection.DownOnly;
            tagcentre.Stretch = Stretch.UniformToFill;//填充
            tagcentre.Name = "TagCentre_Img" + webID;
            tagcentre.Margin = new Thickness(3, 0, 3, 0);
            tagcentre.Source = new BitmapImage(new Uri("Images/标签1-2.png", UriKind.Relative));
            grid.Children.Add(tagcentre);
            Image TagLeft = new Image();
            TagLeft.Name = "TagLeft_Img" + webID;
            TagLeft.VerticalAlignment = VerticalAlignment.Top;
            TagLeft.HorizontalAlignment = HorizontalAlignment.Left;
            TagLeft.Stretch = Stretch.Fill;
            TagLeft.StretchDirection = StretchDirection.DownOnly;
            TagLeft.Margin = new Thickness(0);
            TagLeft.Source = new BitmapImage(new Uri("Images/标签1-1.png", UriKind.Relative));
            grid.Children.Add(TagLeft);
            Image TagRight = new Image();
            TagRight.Name = "TagRight_Img" + webID;
            TagRight.VerticalAlignment = VerticalAlignment.Top;
            TagRight.HorizontalAlignment = HorizontalAlignment.Right;
            TagRight.Stretch = Stretch.Fill;
            TagRight.StretchDirection = StretchDirection.DownOnly;
            TagRight.Source = new BitmapImage(new Uri("Images/标签1-3.png", UriKind.Relative));
            Panel.SetZIndex(TagRight, 1);
            grid.Children.Add(TagRight);
            Image WebLogo = new Image();
            WebLogo.Name = "WebLogo" + webID;
            // Only the Source is copied, because the caller's Image element may already have a
            // parent and an element can sit in one visual tree only.
            WebLogo.Source = webLogo.Source;
            WebLogo.VerticalAlignment = VerticalAlignment.Center;
            WebLogo.Margin = new Thickness(5, 0, 0, 0);
            WebLogo.HorizontalAlignment = HorizontalAlignment.Left;
            WebLogo.Width = 17;
            WebLogo.Height = 17;
            grid.Children.Add(WebLogo);
            TextBlock textblock = new TextBlock();
            textblock.Name = "Tag_Text" + webID;
            textblock.Text = webText;
            textblock.HorizontalAlignment = HorizontalAlignment.Center;
            // The left margin of 28 clears the logo (5 + 17 = 22 pixels) and the right margin of
            // 12 keeps the text off the close icon; CharacterEllipsis cuts long titles to the
            // 160-pixel tab width.
            textblock.Margin = new Thickness(28, 6, 12, 5);
            textblock.TextTrimming = TextTrimming.CharacterEllipsis;
            textblock.VerticalAlignment = VerticalAlignment.Center;
            grid.Children.Add(textblock);
            Image image = new Image();
            image.Name = "Tag_Esc" + webID;
            // As on the inner border, the Uid lets TagEsc_MouseLeftButtonUp learn which tab to
            // close.
            image.Uid = webID;
            image.Source = new BitmapImage(new Uri("Images/标签关闭1.png", UriKind.Relative));
            image.HorizontalAlignment = HorizontalAlignment.Right;
            image.Margin = new Thickness(0, 0, 5, 0);
            Panel.SetZIndex(image, 1);
            image.MouseEnter += new MouseEventHandler(skin.Image_MouseEnter);
            image.MouseLeave += new MouseEventHandler(skin.Image_MouseLeave);
            image.MouseLeftButtonUp += new MouseButtonEventHandler(skin.TagEsc_MouseLeftButtonUp);
            image.Width = 9;
            image.Height = 9;
            grid.Children.Add(image);
            #endregion
            #region 注册名称作用域
            // Registration is what makes the later FindName lookups by prefix plus id work; the
            // controls are built in code, so they would not otherwise be in the grid's name scope.
            skin.TagSet_Grid.RegisterName(outer.Name, outer);
            skin.TagSet_Grid.RegisterName(tagbor.Name, tagbor);
            skin.TagSet_Grid.RegisterName(tagcentre.Name, tagcentre);
            skin.TagSet_Grid.RegisterName(TagLeft.Name, TagLeft);
            skin.TagSet_Grid.RegisterName(TagRight.Name, TagRight);
            skin.TagSet_Grid.RegisterName(WebLogo.Name, WebLogo);
            skin.TagSet_Grid.RegisterName(textblock.Name, textblock);
            skin.TagSet_Grid.RegisterName(image.Name, image);
            #endregion
            #region 标签位置
            // The configured placement rules apply only when the grid already holds more than two
            // children; otherwise the tab goes in ahead of the last two.
            if (skin.TagSet_Grid.Children.Count > 2)
            {
                if (((dynamic)conf).NawTagPosition == 0)
                {
                    // Position 0 puts the new tab directly after the currently selected one, found
                    // through the outer-border name built from WebId.
                    skin.TagSet_Grid.Children.Insert(skin.TagSet_Grid.Children.IndexOf(skin.TagSet_Grid.FindName("TagOuter_Bor" + WebId) as Border) + 1, outer);
                }
                else
                {
                    if (((dynamic)conf).NawTagPosition == 1)
                    {
                        // Position 1 puts the new tab directly before the selected one, pushing
                        // that tab one slot to the right.
                        skin.TagSet_Grid.Children.Insert(skin.TagSet_Grid.Children.IndexOf(skin.TagSet_Grid.FindName("TagOuter_Bor" + WebId) as Border), outer);
                    }
                    else
                    {
                        if (((dynamic)conf).NawTagPosition == 2)
                        {
                            // Position 2 appends after all existing tabs but ahead of the final
                            // two children, which always stay last.
                            skin.TagSet_Grid.Children.Insert(skin.TagSet_Grid.Children.Count - 2, outer);
                        }
                        else
                        {
                            // Any other value puts the new tab first, at index 0.
                            skin.TagSet_Grid.Children.Insert(0, outer);
                        }
                    }
                }
            }
            else
            {
                // With exactly two children, Count - 2 is 0, so the first tab lands ahead of those
                // two.
                skin.TagSet_Grid.Children.Insert(skin.TagSet_Grid.Children.Count - 2, outer);
            }
            // SetUpTag receives the previous selection and the new id, so it must run before WebId
            // is overwritten on the next line.
            skin.SetUpTag(WebId, webID);
            WebId = webID;
            // TagZoom runs last so it sees the grid with the new tab already in place.
            skin.TagZoom();
            #endregion
        }

        /// <summary>
        /// Same control tree and name registration as the three-argument overload; only placement
        /// differs, since the caller supplies the index directly.
        /// </summary>
        private static void AddTag(string webID, string webText, Image webLogo, int index)
        {
            #region 创建控件
            Border outer = new Border();
            outer.Uid = webID;
            outer.Name = "TagOuter_Bor" + webID;
            outer.Margin = new Thickness(0);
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
            tagbor.Margin = new Thickness(0, 0, 14, 0);
            Panel.SetZIndex(tagbor, 2);
            tagbor.Background = new SolidColorBrush(SkinDefault.Controls.Register.ToColor("#00000000"));
            grid.Children.Add(tagbor);
            Image tagcentre = new Image();
            tagcentre.StretchDirection = StretchDirection.DownOnly;
            tagcentre.Stretch = Stretch.UniformToFill;//填充
            tagcentre.Name = "TagCentre_Img" + webID;
            tagcentre.Margin = new Thickness(3, 0, 3, 0);
            tagcentre.Source = new BitmapImage(new Uri("Images/标签1-2.png", UriKind.Relative));
            grid.Children.Add(tagcentre);
            Image TagLeft = new Image();
            TagLeft.Name = "TagLeft_Img" + webID;
            TagLeft.VerticalAlignment = VerticalAlignment.Top;
            TagLeft.HorizontalAlignment = HorizontalAlignment.Left;
            TagLeft.Stretch = Stretch.Fill;
            TagLeft.StretchDirection = StretchDirection.DownOnly;
            TagLeft.Margin = new Thickness(0);
            TagLeft.Source = new BitmapImage(new Uri("Images/标签1-1.png", UriKind.Relative));
            grid.Children.Add(TagLeft);
            Image TagRight = new Image();
            TagRight.Name = "TagRight_Img" + webID;
            TagRight.VerticalAlignment = VerticalAlignment.Top;
            TagRight.HorizontalAlignment = HorizontalAlignment.Right;
            TagRight.Stretch = Stretch.Fill;
            TagRight.StretchDirection = StretchDirection.DownOnly;
            TagRight.Source = new BitmapImage(new Uri("Images/标签1-3.png", UriKind.Relative));
            Panel.SetZIndex(TagRight, 1);
            grid.Children.Add(TagRight);
            Image WebLogo = new Image();
            WebLogo.Name = "WebLogo" + webID;
            WebLogo.Source = webLogo.Source;
            WebLogo.VerticalAlignment = VerticalAlignment.Center;
            WebLogo.Margin = new Thickness(5, 0, 0, 0);
            WebLogo.HorizontalAlignment = HorizontalAlignment.Left;
            WebLogo.Width = 17;
            WebLogo.Height = 17;
            grid.Children.Add(WebLogo);
            TextBlock textblock = new TextBlock();
            textblock.Name = "Tag_Text" + webID;
            textblock.Text = webText;
            textblock.HorizontalAlignment = HorizontalAlignment.Center;
            textblock.Margin = new Thickness(28, 6, 12, 5);
            textblock.TextTrimming = TextTrimming.CharacterEllipsis;
            textblock.VerticalAlignment = VerticalAlignment.Center;
            grid.Children.Add(textblock);
            Image image = new Image();
            image.Name = "Tag_Esc" + webID;
            image.Uid = webID;
            image.Source = new BitmapImage(new Uri("Images/标签关闭1.png", UriKind.Relative));
            image.HorizontalAlignment = HorizontalAlignment.Right;
            image.Margin = new Thickness(0, 0, 5, 0);
            Panel.SetZIndex(image, 1);
            image.MouseEnter += new MouseEventHandler(skin.Image_MouseEnter);
            image.MouseLeave += new MouseEventHandler(skin.Image_MouseLeave);
            image.MouseLeftButtonUp += new MouseButtonEventHandler(skin.TagEsc_MouseLeftButtonUp);
            image.Width = 9;
            image.Height = 9;
            grid.Children.Add(image);
            #endregion
            #region 注册名称作用域
            skin.TagSet_Grid.RegisterName(outer.Name, outer);
            skin.TagSet_Grid.RegisterName(tagbor.Name, tagbor);
            skin.TagSet_Grid.RegisterName(tagcentre.Name, tagcentre);
            skin.TagSet_Grid.RegisterName(TagLeft.Name, TagLeft);
            skin.TagSet_Grid.RegisterName(TagRight.Name, TagRight);
            skin.TagSet_Grid.RegisterName(WebLogo.Name, WebLogo);
            skin.TagSet_Grid.RegisterName(textblock.Name, textblock);
            skin.TagSet_Grid.RegisterName(image.Name, image);
            #endregion
            #region 标签位置
            // index must lie between 0 and Children.Count, or the collection's Insert throws and
            // the tab is left unplaced with its names already registered.
            skin.TagSet_Grid.Children.Insert(index, outer);
            // As in the other overload, the old WebId is handed over before it is replaced, and
            // TagZoom follows the insertion.
            skin.SetUpTag(WebId, webID);
            WebId = webID;
            skin.TagZoom();
            #endregion
        }
        /// <summary>
        /// 将标签文本转换从ARGB整数类型为颜色
        /// </summary>
        /// <param name="colorName"></param>
        /// <returns></returns>
        public static Color ToColor(this string colorName)
        {
            // Any failure in parsing, including a null argument, is caught below, so callers
            // always get a Color back.
            try
            {
                // Replace removes every "#" in the string, not just the leading one.
                if (colorName.StartsWith("#"))
                    colorName = colorName.Replace("#", string.Empty);
                // With eight hex digits the value is read as a 32-bit pattern, so "FF747474"
                // becomes a negative int; the shifts and masks below still pull out the bytes
                // A=255, R=G=B=0x74=116. Six digits such as "747474" leave A=0, a fully
                // transparent color.
                int v = int.Parse(colorName, System.Globalization.NumberStyles.HexNumber);
                return new Color()
                {
                    A = Convert.ToByte((v >> 24) & 255),

                    R = Convert.ToByte((v >> 16) & 255),

                    G = Convert.ToByte((v >> 8) & 255),

                    B = Convert.ToByte((v >> 0) & 255)

                };
            }
            catch (Exception ex)
            {
                // Non-hex text or more than eight digits lands here; the user sees a message box
                // and the result is the default Color with every channel zero.
                MessageBox.Show("十六进制颜色转换出错：" + ex.Message);
                return new Color();
            }
        }

        /// <summary>
        /// 更新标签文本
        /// </summary>
        /// <param name="WebID"></param>
        /// <param name="TagText"></param>
        public static void UpdateTagText(string WebID, string TagText)
        {
            (skin.TagSet_Grid.FindName("Tag_Text" + WebID) as TextBlock).Text = TagText;
        }

        /// <summary>
        /// 关闭标签
        /// </summary>
        /// <param name="WebID"></param>
        public static void EscTag(string WebID)
        {
            // Removing the outer border takes the whole tab subtree with it.
            skin.TagSet_Grid.Children.Remove(skin.TagSet_Grid.FindName("TagOuter_Bor" + WebID) as UIElement);
        }


        [DllImport("kernel32")]

        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// 写入INI配置文件
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public static void IniWriteValue(string Section, string Key, string Value, string filepath)
        {
            // Thin wrapper over the Windows API; the return value is ignored, so a failed write is
            // silent.
            WritePrivateProfileString(Section, Key, Value, filepath);
        }

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 读取Ini文件配置
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // The 255-character buffer caps what can be read; longer values come back cut to fit.
            StringBuilder temp = new StringBuilder(255);
            // A missing section or key yields the empty default, so callers get "" rather than
            // null.
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            // The buffer holds only the characters the API wrote, so ToString returns just the
            // stored value.
            return temp.ToString();
        }

        /// <summary>
        /// 显示皮肤窗口，供皮肤内控件使用
        /// </summary>
        public static void DisplaySkin()
        {
            // The frame is made visible first, then pointed at the settings page.
            skin.Multifunctional_Frame.Visibility = Visibility.Visible;
            // The assembly name comes from key SName in section Skin of Conf\Configure.ini and
            // forms a "/Name;component/Pages/SkinSet.xaml" resource URI; an empty value gives a
            // URI with no assembly name.
            skin.Multifunctional_Frame.Source = new Uri("/" + IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SkinSet.xaml", UriKind.Relative);
        }

        /// <summary>
        /// 切换标签主题
        /// </summary>
        /// <param name="webList"></param>
        /// <param name="webid"></param>
        public static void ResetTabBar(dynamic webList, string webid)
        {
            #region 标签管理
            // Each AddTag call here also moves the selection and WebId to the tab just added, so
            // after the loop the last tab is selected until the selection is put back below.
            foreach (dynamic item in webList.Values)
            {
                // The three-argument overload is used, so each tab's position follows
                // conf.NawTagPosition relative to the tab added just before it.
                AddTag(item.WebID, item.WebTitle, item.WebLogo);
                (skin.TagSet_Grid.FindName("Tag_Text" + item.WebID) as TextBlock).Uid = item.WebUrl;
            }
            #endregion
            #region 恢复上一个标签选中状态
            // Moves the selection from the last tab added back to webid.
            skin.SetUpTag(WebId, webid);
            WebId = webid;
            #endregion
            #region 网址框URL填充
            // webList must be indexable by webid and hold an entry for it, or the dynamic access
            // fails at run time.
            skin.URL_Text.Text = webList[webid].WebUrl;
            skin.URLLogo.Source = webList[webid].WebLogo.Source;
            #endregion
        }

        /// <summary>
        /// 设置标签URL，供皮肤内控件使用
        /// </summary>
        /// <param name="tagUrl"></param>
        /// <param name="TagLogo"></param>
        public static void SetTagUrl(string tagUrl, Image TagLogo)
        {
            // Fills the address box and its icon; as in AddTag, only the image Source is taken
            // from the given Image.
            skin.URL_Text.Text = tagUrl;
            skin.URLLogo.Source = TagLogo.Source;
        }

        /// <summary>
        /// 设置标签logo标题，供皮肤内控件使用
        /// </summary>
        /// <param name="TagText"></param>
        /// <param name="TagLogo"></param>
        public static void SetTag(string TagText, Image TagLogo, string webID)
        {
            (skin.TagSet_Grid.FindName("WebLogo" + webID) as Image).Source = TagLogo.Source;
            (skin.TagSet_Grid.FindName("Tag_Text" + webID) as TextBlock).Text = TagText;
            (skin.TagSet_Grid.FindName("TagOuter_Bor" + webID) as Border).ToolTip = TagText;
        }

        /// <summary>
        /// 将标签设置按钮控制皮肤的窗口控件隐藏
        /// </summary>
        public static void HideSkinWin()
        {
            // Collapses the frame and seven option borders; Collapsed, unlike Hidden, also frees
            // their layout space.
            skin.Multifunctional_Frame.Visibility = Visibility.Collapsed;
            skin.IeSetUp_Bor.Visibility = Visibility.Collapsed;
            skin.History_Bor.Visibility = Visibility.Collapsed;
            skin.AnenstHaoIe_Bor.Visibility = Visibility.Collapsed;
            skin.QuickWebUrl_Bor.Visibility = Visibility.Collapsed;
            skin.PluralityOfTheTags_Bor.Visibility = Visibility.Collapsed;
            skin.FavoritesImg_Bor.Visibility = Visibility.Collapsed;
            skin.AttachmentDownload_Bor.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 设置Border投影
        /// </summary>
        public static void SetEffect(Border bor)
        {
            // A ShadowDepth of 0 puts the shadow directly under the border, so it shows as an even
            // glow on all sides in gray #FF747474 (R=G=B=116).
            DropShadowEffect dropShadow = new DropShadowEffect();
            dropShadow.Color = ToColor("#FF747474");
            dropShadow.ShadowDepth = 0;
            bor.Effect = dropShadow;
        }

        /// <summary>
        /// 设置Border投影
        /// </summary>
        public static void SetEffect(Border bor, string color)
        {
            // Same as the overload above, but the color string goes through ToColor, so a bad
            // string shows the error box and gives a fully transparent shadow.
            DropShadowEffect dropShadow = new DropShadowEffect();
            dropShadow.Color = ToColor(color);
            dropShadow.ShadowDepth = 0;
            bor.Effect = dropShadow;
        }

        /// <summary>
        /// 打开默认浏览器设置窗口
        /// </summary>
        public static void OpenDefaultIe()
        {
            // Each call makes a new window and shows it without blocking, so repeated calls can
            // open several copies.
            SkinDefault.DraviRix.DefaultIe defaultIe = new SkinDefault.DraviRix.DefaultIe();
            defaultIe.Show();
        }

        #region 皮肤基本信息

        /// <summary>
        /// 获取选中的标签ID
        /// </summary>
        public static string WebId = "1";

        /// <summary>
        /// 标签标记的背景尺寸
        /// </summary>
        public static Rect rectTagBJZ = new Rect(0, 0, 2, 26);

        //<summary>
        //皮肤名称
        //</summary>
        public static string SkinName = "灰白简约";
        //<summary>
        //支持Haoie版本
        //</summary>
        public static string SupportedVersion = "2.8.2.4";
        //<summary>
        //窗口效果特性
        //</summary>
        public static string WindowEffects = "回弹、淡化";
        //<summary>
        //窗口按钮效果特性
        //</summary>
        public static string ButtonEffects = "回弹、淡化";
        //<summary>
        //皮肤解释权
        //</summary>
        public static string Explanation = "此皮肤组件由Haoie官方制作，最终解释权归Haoie官方";
        //<summary>
        //是否启用光标指示器
        //</summary>
        public static Boolean SkinCheek = true;
        //<summary>
        //光标指示器尺寸
        //</summary>
        public static int SkinCheekSize = 1;
        //<summary>
        //光标指示器颜色
        //</summary>
        public static string SkinColor = "#FF686868";
        #endregion
    }
}
