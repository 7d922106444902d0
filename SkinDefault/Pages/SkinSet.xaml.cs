/*
 * Drives the skin settings page. Hovering over the top text tabs slides a highlight bar under
 * them, and clicking one points the main window's frame at another page in the current skin's
 * assembly. Clicking one of four option borders makes its background the only visible one. When
 * the page loads, it scans the Skin folder for every skin DLL except the active one and reads each
 * skin's static descriptor fields by reflection. It then builds one card per skin, and its "use"
 * button swaps the window's skin assembly, configuration and hosted UserControl.
 */
using SkinDefault.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Reflection;

namespace SkinDefault.Pages
{
    public partial class SkinSet : Page
    {
        //释放GetHbitmap得到的GDI位图句柄
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        public SkinSet()
        {
            this.InitializeComponent();
        }


        //鼠标移入事件
        private void TB_MouseEnter(object sender, MouseEventArgs e)
        {
            // The handler is shared by all tab text blocks, so the sender decides where the bar
            // goes. Only its left margin is reused; the top is fixed at 48 so the bar sits at the
            // same height under every tab.
            TextBlock tb = sender as TextBlock;
            Thickness mr = tb.Margin;
            this.TitleStyle_Bor.Margin = new Thickness(mr.Left, 48, 0, 0);
            this.TitleStyle_Bor.Visibility = Visibility.Visible;
        }
        //鼠标移出事件
        private void TB_MouseLeave(object sender, MouseEventArgs e)
        {
            // On leave the bar returns under Skin_TB, the tab for this page, rather than hiding.
            // The bar stays visible after the first hover.
            Thickness mr = this.Skin_TB.Margin;
            this.TitleStyle_Bor.Margin = new Thickness(mr.Left, 48, 0, 0);
        }

        private void TB_ButtonUP(object sender, MouseButtonEventArgs e)
        {
            // The text block's Name selects the target page. Any name not listed falls to default
            // and leaves the frame unchanged.
            TextBlock tb = sender as TextBlock;
            switch (tb.Name)
            {
                case "Skin_TB":
                    // Each URI is built as "/" + the SName value from the Skin section of
                    // Conf\Configure.ini + ";component/Pages/<page>.xaml". For example, SName
                    // "SkinDefault" gives "/SkinDefault;component/Pages/SetUp.xaml". The INI is
                    // re-read on every click, so a skin switch written by the use button below
                    // takes effect on the next navigation.
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SkinSet.xaml", UriKind.Relative);
                    break;
                case "SetUp_TB":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SetUp.xaml", UriKind.Relative);
                    break;
                case "Beautify_BT":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/Landscaping.xaml", UriKind.Relative);
                    break;
                case "Help_TB":
                    Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/Help.xaml", UriKind.Relative);
                    break;
                default:
                    break;
            }
        }

        private void Bor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Works as a one-of-four selector: the clicked border's brush opacity goes to 1 and
            // the other three go to 0. Each Background must be a SolidColorBrush, or the cast
            // yields null and setting Opacity throws.
            Border bor = sender as Border;
            System.Windows.Media.SolidColorBrush scb;
            switch (bor.Name)
            {
                case "BasisSetUp_Bor":
                    // Each case repeats the same pattern with a different border at 1. Adding a
                    // fifth border means adding it to every case as well.
                    scb = this.BasisSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 1;
                    scb = this.TagSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    scb = this.SeniorSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    scb = this.SpecialEfficiency_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    break;
                case "TagSetUp_Bor":
                    scb = this.TagSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 1;
                    scb = this.BasisSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    scb = this.SeniorSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    scb = this.SpecialEfficiency_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    break;
                case "SeniorSetUp_Bor":
                    scb = this.SeniorSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 1;
                    scb = this.BasisSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    scb = this.TagSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    scb = this.SpecialEfficiency_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    break;
                case "SpecialEfficiency_Bor":
                    scb = this.SpecialEfficiency_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 1;
                    scb = this.BasisSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    scb = this.TagSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    scb = this.SeniorSetUp_Bor.Background as System.Windows.Media.SolidColorBrush;
                    scb.Opacity = 0;
                    break;
                default:
                    break;
            }
        }

        private void SkinSet_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // 获取程序集名称
            Assembly _assembly = Assembly.GetExecutingAssembly();
            string name = _assembly.GetName().Name;

            //读取资源文件里的图片
            System.Drawing.Bitmap skinimg = new System.Drawing.Bitmap(_assembly.GetManifestResourceStream(name + ".Images.皮肤缩略图.png"));
            // GetHbitmap allocates a GDI bitmap that Bitmap.Dispose does not free. The handle is
            // deleted only after CreateBitmapSourceFromHBitmap has produced the WPF image, and the
            // Bitmap is disposed after that.
            IntPtr hSkinimg = skinimg.GetHbitmap();
            this.SkinImg.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hSkinimg, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(hSkinimg);
            skinimg.Dispose();

            this.Background.Opacity = Convert.ToDouble(Register.conf.JunctionCenterHyaline);
            #region 读取皮肤的配置

            //用来操作文件的变量
            DirectoryInfo _dicinfo = new DirectoryInfo(Environment.CurrentDirectory + "/Skin/");
            // The Skin folder is located under the process's current directory, not the
            // executable's folder. The relative paths passed to LoadFrom below depend on the same
            // current directory.
            FileInfo[] _fileinfo = _dicinfo.GetFiles();

            //用来调用方法的变量
            Assembly skinAssembly;

            //设置皮肤的坐标
            int height = 177;
            // height is both each card's height and the vertical step between cards. nRow starts
            // at 1, so the first card sits one step down.
            int nRow = 1;

            foreach (FileInfo files in _fileinfo)
            {
                // Extension.Equals is case-sensitive, so only files whose extension is exactly
                // ".dll" enter this branch.
                if (files.Extension.Equals(".dll"))
                {
                    // The skin named in SkinUrl is the one in use, so it gets no card.
                    if (files.Name != Register.conf.SkinUrl + ".dll" && files.Name != Register.conf.SkinUrl + ".DLL")
                    {
                        skinAssembly = Assembly.LoadFrom("Skin\\" + files.Name);
                        //获取皮肤配置的CS类
                        new System.Resources.ResourceManager(Controls.Register._window.Controls.GetName().Name + ".Properties.Images", Controls.Register._window.Controls);
                        // Substring drops the last three characters ("dll") but keeps the dot. For
                        // example, "Blue.dll" gives "Blue." and the type looked up is
                        // "Blue.Controls.Register". A skin whose register class lives elsewhere
                        // yields null here, and the field reads below then throw.
                        Type skinRegister = skinAssembly.GetType(files.Name.Substring(0, files.Name.Length - 3) + "Controls.Register");

                        //获取皮肤的缩略图
                        string skname = skinAssembly.GetName().Name;
                        // The thumbnail resource name uses the assembly's own name, which can
                        // differ from the file name used for the type lookup above.
                        System.Drawing.Bitmap skinimgs = new System.Drawing.Bitmap(skinAssembly.GetManifestResourceStream(skname + ".Images.皮肤缩略图.png"));
                        Image skimg = new Image();
                        IntPtr hSkinimgs = skinimgs.GetHbitmap();
                        skimg.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hSkinimgs, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                        DeleteObject(hSkinimgs);
                        skinimgs.Dispose();

                        //获取各项参数
                        string skinname = skinRegister.GetField("SkinName").GetValue(null).ToString();
                        string skinsup = skinRegister.GetField("SupportedVersion").GetValue(null).ToString();
                        string skinwindoweffects = skinRegister.GetField("WindowEffects").GetValue(null).ToString();
                        string skinbuttoneffects = skinRegister.GetField("ButtonEffects").GetValue(null).ToString();
                        string skinexplanation = skinRegister.GetField("Explanation").GetValue(null).ToString();

                        //清单分割线边框设置
                        Border bor = new Border();
                        bor.VerticalAlignment = VerticalAlignment.Top;

                        bor.BorderThickness = new Thickness(0, 0, 0, 1);
                        bor.BorderBrush = new SolidColorBrush(Register.ToColor("FF939393"));

                        // Each card is 177 high with a bottom border line acting as a divider. The
                        // top margin is height * nRow + 30, so row 1 is at 207 and row 2 at 384,
                        // stacking the cards edge to edge.
                        bor.Height = height;

                        bor.Margin = new Thickness(70, height * nRow + 30, 10, 0);
                        bor.RenderTransformOrigin = new Point(0.5, 0.5);
                        bor.CornerRadius = new CornerRadius(3);

                        Grid gr = new Grid();
                        bor.Child = gr;

                        #region 预览图
                        Border vbor = new Border();
                        // The 279x156 frame holds the 265x140 thumbnail centred inside it, leaving
                        // 7 pixels on each side and 8 above and below.
                        vbor.Height = 156;
                        vbor.Width = 279;
                        vbor.HorizontalAlignment = HorizontalAlignment.Left;
                        vbor.VerticalAlignment = VerticalAlignment.Bottom;
                        vbor.Margin = new Thickness(-5, 0, 0, 0);

                        vbor.BorderThickness = new Thickness(1);
                        vbor.CornerRadius = new CornerRadius(5);
                        vbor.BorderBrush = new SolidColorBrush(Register.ToColor("#FF939393"));

                        System.Windows.Media.Effects.DropShadowEffect vds = new System.Windows.Media.Effects.DropShadowEffect();
                        // ShadowDepth 0 puts the shadow directly behind the element, so it shows
                        // as a glow on all sides rather than an offset shadow.
                        vds.ShadowDepth = 0;
                        vds.Color = Register.ToColor("FF939393");
                        vbor.Effect = vds;
                        vbor.Background = new SolidColorBrush(Register.ToColor("FFF7F7F7"));

                        skimg.Width = 265;
                        skimg.Height = 140;
                        skimg.HorizontalAlignment = HorizontalAlignment.Center;
                        skimg.VerticalAlignment = VerticalAlignment.Center;

                        System.Windows.Media.Effects.DropShadowEffect sds = new System.Windows.Media.Effects.DropShadowEffect();
                        sds.ShadowDepth = 0;
                        skimg.Effect = sds;
                        vbor.Child = skimg;
                        gr.Children.Add(vbor);
                        #endregion

                        #region 皮肤名称
                        TextBlock snamet = new TextBlock();
                        snamet.HorizontalAlignment = HorizontalAlignment.Left;
                        snamet.VerticalAlignment = VerticalAlignment.Top;
                        snamet.Text = "皮肤名称：";
                        // The labels sit in a column at x = 334 and their values at x = 405. The
                        // rows are 19 pixels apart (42, 61, 80, 99, 118), and the buttons follow
                        // at 143.
                        snamet.Margin = new Thickness(334, 42, 0, 0);
                        gr.Children.Add(snamet);

                        TextBlock snamez = new TextBlock();
                        snamez.HorizontalAlignment = HorizontalAlignment.Left;
                        snamez.VerticalAlignment = VerticalAlignment.Top;
                        snamez.Text = skinname;
                        snamez.Margin = new Thickness(405, 42, 0, 0);
                        gr.Children.Add(snamez);
                        #endregion

                        #region 支持版本
                        TextBlock supt = new TextBlock();
                        supt.HorizontalAlignment = HorizontalAlignment.Left;
                        supt.VerticalAlignment = VerticalAlignment.Top;
                        supt.Text = "支持版本：";
                        supt.Margin = new Thickness(334, 61, 0, 0);
                        gr.Children.Add(supt);

                        TextBlock supz = new TextBlock();
                        supz.HorizontalAlignment = HorizontalAlignment.Left;
                        supz.VerticalAlignment = VerticalAlignment.Top;
                        // The version text gets a fixed suffix appended after the value from the
                        // skin's SupportedVersion field.
                        supz.Text = skinsup + "以上";
                        supz.Margin = new Thickness(405, 61, 0, 0);
                        gr.Children.Add(supz);
                        #endregion

                        #region 窗口特效
                        TextBlock effectst = new TextBlock();
                        effectst.HorizontalAlignment = HorizontalAlignment.Left;
                        effectst.VerticalAlignment = VerticalAlignment.Top;
                        effectst.Text = "窗口特效：";
                        effectst.Margin = new Thickness(334, 80, 0, 0);
                        gr.Children.Add(effectst);

                        TextBlock effectsz = new TextBlock();
                        effectsz.HorizontalAlignment = HorizontalAlignment.Left;
                        effectsz.VerticalAlignment = VerticalAlignment.Top;
                        effectsz.Text = skinwindoweffects;
                        effectsz.Margin = new Thickness(405, 80, 0, 0);
                        gr.Children.Add(effectsz);
                        #endregion

                        #region 按钮特效
                        TextBlock buttoneffectst = new TextBlock();
                        buttoneffectst.HorizontalAlignment = HorizontalAlignment.Left;
                        buttoneffectst.VerticalAlignment = VerticalAlignment.Top;
                        buttoneffectst.Text = "按钮特效：";
                        buttoneffectst.Margin = new Thickness(334, 99, 0, 0);
                        gr.Children.Add(buttoneffectst);

                        TextBlock buttoneffectsz = new TextBlock();
                        buttoneffectsz.HorizontalAlignment = HorizontalAlignment.Left;
                        buttoneffectsz.VerticalAlignment = VerticalAlignment.Top;
                        buttoneffectsz.Text = skinbuttoneffects;
                        buttoneffectsz.Margin = new Thickness(405, 99, 0, 0);
                        gr.Children.Add(buttoneffectsz);
                        #endregion

                        #region 皮肤说明
                        TextBlock explanationst = new TextBlock();
                        explanationst.HorizontalAlignment = HorizontalAlignment.Left;
                        explanationst.VerticalAlignment = VerticalAlignment.Top;
                        explanationst.Text = "皮肤说明：";
                        explanationst.Margin = new Thickness(334, 118, 0, 0);
                        gr.Children.Add(explanationst);

                        TextBlock explanationsz = new TextBlock();
                        explanationsz.HorizontalAlignment = HorizontalAlignment.Left;
                        explanationsz.VerticalAlignment = VerticalAlignment.Top;
                        explanationsz.Text = skinexplanation;
                        explanationsz.Margin = new Thickness(405, 118, 0, 0);
                        gr.Children.Add(explanationsz);
                        #endregion
                        #region 立即使用按钮
                        Border ubor = new Border();
                        ubor.VerticalAlignment = VerticalAlignment.Top;
                        ubor.HorizontalAlignment = HorizontalAlignment.Left;
                        ubor.Margin = new Thickness(334, 143, 0, 2);
                        ubor.Width = 74;
                        ubor.Height = 23;
                        ubor.BorderBrush = new SolidColorBrush(Register.ToColor("FF327A00"));
                        ubor.BorderThickness = new Thickness(1);
                        ubor.CornerRadius = new CornerRadius(3);
                        // A fully transparent brush, unlike a null Background, makes the whole
                        // button area hit-testable, so clicks between the border and the text
                        // still raise MouseLeftButtonUp.
                        ubor.Background = new SolidColorBrush(Register.ToColor("#00000000"));

                        // skname is declared inside the loop body, so each card's handler captures
                        // its own skin's name. The skin DLL is loaded again by path
                        // "Skin\<name>.dll" and becomes the window's Controls assembly, which
                        // other code then uses to resolve skin types.
                        ubor.MouseLeftButtonUp += delegate
                        {
                            //改变WINDOW注册类以及配置类
                            Controls.Register._window.Controls = Assembly.LoadFrom("Skin\\" + skname + ".dll");
                            //获取指定命名空间里的注册类
                            Type newRegister = Controls.Register._window.Controls.GetType(skname + ".Controls.Register");

                            //调用注册类里的注册窗体方法，并传入窗体消息
                            MethodInfo info = newRegister.GetMethod("RegWindow");
                            // RegWindow receives the main window and RegConfigure receives the
                            // shared configuration object. The registration runs before SkinUrl
                            // and the INI are updated, so a throwing Invoke leaves the stored skin
                            // name unchanged.
                            object[] parameters = new object[1];
                            parameters[0] = Controls.Register._window;
                            info.Invoke(info, parameters);

                            //调用注册类里的配置类方法，并传入配置信息类
                            info = newRegister.GetMethod("RegConfigure");
                            parameters = new object[1];
                            parameters[0] = Controls.Register.conf;
                            info.Invoke(info, parameters);

                            //将皮肤名称写入配置信息里的皮肤名称字段里
                            Controls.Register.conf.SkinUrl = skname;
                            Controls.Register.IniWriteValue("Skin", "SName", skname, "Conf\\Configure.ini");
                            //改变当前窗口界面
                            UserControl newSkin = (UserControl)Controls.Register._window.Controls.CreateInstance(skname + ".Skin", true);
                            newSkin.Name = "uc_" + skname;
                            // NaN is WPF's Auto size, so the new skin stretches to fill the host
                            // grid instead of keeping a fixed size from its XAML.
                            newSkin.Width = double.NaN;
                            newSkin.Height = double.NaN;

                            //渲染加载皮肤
                            Grid hostGrid = Controls.Register._window.FindName("t") as Grid;
                            // The code assumes the active skin is the host grid's first child.
                            // After the old one is removed, the new one is appended, so it becomes
                            // the first child for the next switch.
                            UserControl oldSkin = hostGrid.Children[0] as UserControl;
                            hostGrid.Children.Remove(oldSkin);
                            // RegisterName throws if "uc" is already registered in this name
                            // scope, so the old registration must be removed first. This keeps
                            // FindName("uc") returning the current skin.
                            hostGrid.UnregisterName("uc");
                            hostGrid.RegisterName("uc", newSkin);
                            hostGrid.Children.Add(newSkin);
                            Controls.Register._window.uc = newSkin;
                            //UserControl加载完成事件
                            newSkin.Loaded += delegate
                            {
                                // TagActive is deferred to the new skin's Loaded event because the
                                // skin's visual tree, which it presumably touches, exists only
                                // after loading. Both calls use the same WebId.
                                Controls.Register._window.TagActive(Controls.Register.WebId);//激活页面按钮事件
                            };
                            // ResetTabBar runs immediately after the new skin is added, before its
                            // Loaded event fires.
                            Controls.Register._window.ResetTabBar(Controls.Register.WebId);//重置标签刷新按钮事件
                        };

                        TextBlock ut = new TextBlock();
                        ut.Text = "立即使用";
                        ut.HorizontalAlignment = HorizontalAlignment.Center;
                        ut.VerticalAlignment = VerticalAlignment.Center;

                        ubor.Child = ut;
                        gr.Children.Add(ubor);
                        #endregion
                        #region 预览大图按钮

                        Border vibor = new Border();
                        vibor.VerticalAlignment = VerticalAlignment.Top;
                        vibor.HorizontalAlignment = HorizontalAlignment.Left;
                        vibor.Margin = new Thickness(437, 143, 0, 2);
                        vibor.Width = 74;
                        vibor.Height = 23;
                        vibor.BorderBrush = new SolidColorBrush(Register.ToColor("FF327A00"));
                        vibor.Background = new SolidColorBrush(Register.ToColor("#00000000"));
                        vibor.BorderThickness = new Thickness(1);
                        vibor.CornerRadius = new CornerRadius(3);

                        TextBlock vibort = new TextBlock();
                        vibort.Text = "预览大图";
                        vibort.HorizontalAlignment = HorizontalAlignment.Center;
                        vibort.VerticalAlignment = VerticalAlignment.Center;

                        vibor.Child = vibort;
                        gr.Children.Add(vibor);
                        #endregion
                        // nRow advances only when a card is actually added, so skipped files leave
                        // no gaps between rows.
                        nRow++;
                        SkinList.Children.Add(bor);
                    }
                }
            }
            #endregion
        }
    }
}
