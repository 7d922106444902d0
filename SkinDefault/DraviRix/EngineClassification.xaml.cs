using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SkinDefault.Controls;

namespace SkinDefault.DraviRix
{
    /// <summary>
    /// 搜索引擎选择: the search box's engine picker.
    /// </summary>
    public partial class EngineClassification : Window
    {
        /// <summary>
        /// The engines the search code knows: logo name (Images/name.ico, which the search reads back
        /// from the image's source), label, and address template with {0} for the encoded query.
        /// </summary>
        private static readonly string[][] engines =
        {
            new[] { "Baidu_Logo", "百度", "http://www.baidu.com/s?wd={0}&ie=utf-8" },
            new[] { "SouGou_Logo", "搜狗", "http://www.sogou.com/web?query={0}&ie=utf8" },
            new[] { "TaoBao_Logo", "淘宝", "http://s.taobao.com/search?q={0}&ie=utf8" },
        };
        private static EngineClassification engineWindow;
        private static Image engineImg;

        public EngineClassification()
        {
            InitializeComponent();
            foreach (string[] engine in engines)
            {
                WrapPanel wp = new WrapPanel();
                wp.Background = new SolidColorBrush(Register.ToColor("#00FFFFFF"));
                wp.Margin = new Thickness(5, 3, 5, 3);
                wp.Tag = engine;
                Image img = new Image();
                img.Source = new BitmapImage(new Uri("Images/" + engine[0] + ".ico", UriKind.Relative));
                img.Width = 16;
                img.Height = 16;
                img.Margin = new Thickness(0, 0, 5, 0);
                wp.Children.Add(img);
                TextBlock t = new TextBlock();
                t.Text = engine[1];
                wp.Children.Add(t);
                wp.MouseLeftButtonUp += Engine_MouseLeftButtonUp;
                Engine_Sp.Children.Add(wp);
            }
        }

        /// <summary>
        /// Shows the picker at a screen position. The engine picked goes into image: its logo as the
        /// source, its address template as the Uid.
        /// </summary>
        public static void EngineClassificationShow(int top, int left, Image image)
        {
            if (engineWindow == null)
                engineWindow = new EngineClassification();
            engineImg = image;
            engineWindow.Top = top;
            engineWindow.Left = left;
            engineWindow.Show();
            engineWindow.Activate();
        }

        /// <summary>
        /// The choice is kept in the configuration, from which the skin sets the engine when it loads.
        /// </summary>
        private void Engine_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            WrapPanel wp = sender as WrapPanel;
            string[] engine = wp.Tag as string[];
            engineImg.Source = (wp.Children[0] as Image).Source;
            engineImg.Uid = engine[2];
            Register.conf.EngineSource = engine[0];
            Register.conf.EngineDddress = engine[2];
            Register.IniWriteValue("Configure", "EngineSource", engine[0], @"Conf\Configure.ini");
            Register.IniWriteValue("Configure", "EngineDddress", engine[2], @"Conf\Configure.ini");
            Hide();
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
