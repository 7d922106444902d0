/*
 * A settings page for skins. It shows the running skin's thumbnail, then builds one entry for each
 * other skin assembly found in the Skin folder. Each entry reads its thumbnail from an embedded
 * resource and its details from static fields, by reflection. Choosing an entry loads that
 * assembly, calls its RegWindow and RegConfigure, saves its name and swaps the main window's skin
 * control. The tabs at the top switch the shared frame to another page of the current skin, and
 * hovering a tab moves the marker under it.
 */
using SkinBlueGreen.Controls;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

namespace SkinBlueGreen.Pages
{
    /// <summary>
    /// 皮肤设置：显示当前皮肤，列出Skin目录下的其他皮肤，"立即使用"换上所选皮肤
    /// </summary>
    public partial class SkinSet : Page
    {
        public SkinSet()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Slides the marker under the hovered tab by copying that tab's left margin; the top stays
        /// fixed at 48.
        /// </summary>
        private void TB_MouseEnter(object sender, MouseEventArgs e)
        {
            this.TitleStyle_Bor.Margin = new Thickness((sender as TextBlock).Margin.Left, 48, 0, 0);
        }

        private void TB_MouseLeave(object sender, MouseEventArgs e)
        {
            // The marker returns under this page's tab.
            this.TitleStyle_Bor.Margin = new Thickness(this.Skin_TB.Margin.Left, 48, 0, 0);
        }

        private void TB_ButtonUP(object sender, MouseButtonEventArgs e)
        {
            // The tab name picks the page. For example, SetUp_TB with SName "X" loads
            // "/X;component/Pages/SetUp.xaml", and Beautify_BT maps to Landscaping.
            string page = null;
            switch ((sender as TextBlock).Name)
            {
                case "Skin_TB": page = "SkinSet"; break;
                case "SetUp_TB": page = "SetUp"; break;
                case "Beautify_BT": page = "Landscaping"; break;
                case "Help_TB": page = "Help"; break;
            }
            // The pages of the skin named in Configure.ini.
            Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/" + page + ".xaml", UriKind.Relative);
        }

        /// <summary>
        /// A skin's preview: the embedded resource "&lt;assembly name&gt;.Images.皮肤缩略图.png".
        /// </summary>
        private static BitmapSource Thumbnail(Assembly skin)
        {
            // The GDI+ bitmap is disposed when the using block ends, after the WPF source has been
            // built from it.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(skin.GetManifestResourceStream(skin.GetName().Name + ".Images.皮肤缩略图.png")))
            {
                // GetHbitmap creates a GDI handle that the caller must free. DeleteObject releases
                // it once CreateBitmapSourceFromHBitmap has built the WPF source from it.
                IntPtr hBitmap = bitmap.GetHbitmap();
                BitmapSource source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                DeleteObject(hBitmap);
                return source;
            }
        }

        /// <summary>
        /// gdi32's DeleteObject frees the handle that GetHbitmap creates.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        private void SkinSet_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The executing assembly is the skin in use, so its own thumbnail is the preview at
            // the top.
            this.SkinImg.Source = Thumbnail(Assembly.GetExecutingAssembly());
            // The page background's opacity follows the shared JunctionCenterHyaline setting,
            // converted to a double.
            this.Background.Opacity = Convert.ToDouble(Register.conf.JunctionCenterHyaline);

            // One entry, 177 high, for every skin in Skin\ but the one in use, below the preview.
            int height = 177;
            int nRow = 1;
            // Lists only the files directly in the Skin folder under the working directory;
            // subfolders are not searched.
            foreach (FileInfo files in new DirectoryInfo(Environment.CurrentDirectory + "/Skin/").GetFiles())
            {
                // Only files whose extension is exactly ".dll" are taken, and the file named after
                // the current SkinUrl is left out.
                if (!files.Extension.Equals(".dll") || files.Name == Register.conf.SkinUrl + ".dll" || files.Name == Register.conf.SkinUrl + ".DLL")
                    continue;
                // Loaded by a path relative to the working directory, the same folder listed
                // above.
                Assembly skinAssembly = Assembly.LoadFrom("Skin\\" + files.Name);
                string skinName = skinAssembly.GetName().Name;
                // A skin's namespace is its file name: "<name>.Controls.Register" holds its details.
                Type skinRegister = skinAssembly.GetType(skinName + ".Controls.Register");

                Border bor = new Border();
                bor.VerticalAlignment = VerticalAlignment.Top;
                bor.BorderThickness = new Thickness(0, 0, 0, 1);
                bor.BorderBrush = new SolidColorBrush(Register.ToColor("FF939393"));
                bor.Height = height;
                // Entries stack by nRow: the first other skin sits 177*1+30 = 207 from the top,
                // and the second sits at 384.
                bor.Margin = new Thickness(70, height * nRow + 30, 10, 0);
                Grid gr = new Grid();
                bor.Child = gr;

                Image skimg = new Image();
                skimg.Source = Thumbnail(skinAssembly);
                skimg.Width = 265;
                skimg.Height = 140;
                // A zero depth draws the shadow evenly around the thumbnail instead of offset to
                // one side.
                skimg.Effect = new DropShadowEffect { ShadowDepth = 0 };
                Border vbor = new Border();
                vbor.Height = 156;
                vbor.Width = 279;
                vbor.HorizontalAlignment = HorizontalAlignment.Left;
                vbor.VerticalAlignment = VerticalAlignment.Bottom;
                vbor.Margin = new Thickness(-5, 0, 0, 0);
                vbor.BorderThickness = new Thickness(1);
                vbor.CornerRadius = new CornerRadius(5);
                vbor.BorderBrush = new SolidColorBrush(Register.ToColor("#FF939393"));
                vbor.Background = new SolidColorBrush(Register.ToColor("FFF7F7F7"));
                vbor.Child = skimg;
                gr.Children.Add(vbor);

                // Label and value rows, 19 apart, from 42.
                string[] labels = { "皮肤名称：", "支持版本：", "窗口特效：", "按钮特效：", "皮肤说明：" };
                string[] fields = { "SkinName", "SupportedVersion", "WindowEffects", "ButtonEffects", "Explanation" };
                // Each value comes from a static field, read with a null target, on the skin's
                // Register type. For example, row 2 (WindowEffects) sits at top 42+19*2 = 80, with
                // its label at left 334 and its value at 405.
                for (int i = 0; i < labels.Length; i++)
                {
                    string value = skinRegister.GetField(fields[i]).GetValue(null).ToString();
                    gr.Children.Add(Text(labels[i], 334, 42 + 19 * i));
                    // Only the version gets the suffix 以上 ("or later") appended.
                    gr.Children.Add(Text(fields[i] == "SupportedVersion" ? value + "以上" : value, 405, 42 + 19 * i));
                }

                // Aligned with the labels at left 334; Button places it 143 from the entry's top.
                Border ubor = Button("立即使用", 334);
                // Registers the main window and its settings with the chosen skin, saves the
                // choice and puts the new skin in place of this one, with the open tabs.
                ubor.MouseLeftButtonUp += delegate
                {
                    // The new assembly is kept on the main window as Controls, and the rest of
                    // this handler takes its types from there.
                    Register._window.Controls = Assembly.LoadFrom("Skin\\" + skinName + ".dll");
                    Type newRegister = Register._window.Controls.GetType(skinName + ".Controls.Register");
                    // The new skin's Register must have public static RegWindow and RegConfigure
                    // methods that take the window and the configuration. Both run before the skin
                    // control is created.
                    newRegister.GetMethod("RegWindow").Invoke(null, new object[] { Register._window });
                    newRegister.GetMethod("RegConfigure").Invoke(null, new object[] { Register.conf });
                    // Saved both in memory and under Skin/SName. TB_ButtonUP reads SName to build
                    // page addresses, so later tab clicks go to the new skin.
                    Register.conf.SkinUrl = skinName;
                    Register.IniWriteValue("Skin", "SName", skinName, "Conf\\Configure.ini");
                    // Created from the type "<skin>.Skin" with case ignored in the name. A NaN
                    // size lets the control stretch to fill its host.
                    UserControl newSkin = (UserControl)Register._window.Controls.CreateInstance(skinName + ".Skin", true);
                    newSkin.Name = "uc_" + skinName;
                    newSkin.Width = double.NaN;
                    newSkin.Height = double.NaN;
                    // The host grid "t" holds the skin control as its first child and also under
                    // the name "uc". Both are replaced, so FindName("uc") returns the new skin.
                    Grid hostGrid = Register._window.FindName("t") as Grid;
                    hostGrid.Children.Remove(hostGrid.Children[0]);
                    hostGrid.UnregisterName("uc");
                    hostGrid.RegisterName("uc", newSkin);
                    hostGrid.Children.Add(newSkin);
                    Register._window.uc = newSkin;
                    // ResetTabBar below runs at once for the same WebId. TagActive waits until the
                    // new skin has loaded.
                    newSkin.Loaded += delegate
                    {
                        Register._window.TagActive(Register.WebId);
                    };
                    Register._window.ResetTabBar(Register.WebId);
                };
                gr.Children.Add(ubor);
                // nRow counts only skins that are listed, so skipped files leave no gap between
                // entries.
                nRow++;
                SkinList.Children.Add(bor);
            }
        }

        private static TextBlock Text(string text, double left, double top)
        {
            TextBlock t = new TextBlock();
            t.HorizontalAlignment = HorizontalAlignment.Left;
            t.VerticalAlignment = VerticalAlignment.Top;
            t.Text = text;
            t.Margin = new Thickness(left, top, 0, 0);
            return t;
        }

        /// <summary>
        /// A transparent but clickable bar, 74 by 23, with the caller's text centered, at a fixed
        /// top of 143.
        /// </summary>
        private static Border Button(string text, double left)
        {
            Border bor = new Border();
            bor.VerticalAlignment = VerticalAlignment.Top;
            bor.HorizontalAlignment = HorizontalAlignment.Left;
            bor.Margin = new Thickness(left, 143, 0, 2);
            bor.Width = 74;
            bor.Height = 23;
            bor.BorderBrush = new SolidColorBrush(Register.ToColor("FF2C9F8A"));
            bor.BorderThickness = new Thickness(1);
            bor.CornerRadius = new CornerRadius(3);
            bor.Background = new SolidColorBrush(Register.ToColor("#00000000"));
            TextBlock t = new TextBlock();
            t.Text = text;
            t.HorizontalAlignment = HorizontalAlignment.Center;
            t.VerticalAlignment = VerticalAlignment.Center;
            bor.Child = t;
            return bor;
        }
    }
}
