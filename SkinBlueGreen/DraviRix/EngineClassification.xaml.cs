/*
 * Drop-down for picking the search engine. A single window is created on first show and afterwards
 * only hidden and shown again, and each show records which search-bar image a pick should update.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SkinBlueGreen.Controls;

namespace SkinBlueGreen.DraviRix
{
    /// <summary>
    /// 搜索引擎选择：选中的引擎写入搜索栏的图标（文件名即引擎名）和Uid（搜索地址模板），并保存到配置
    /// </summary>
    public partial class EngineClassification : Window
    {
        private static EngineClassification engineClassification;
        private static Image engineImg;
        public EngineClassification()
        {
            InitializeComponent();
        }

        public static void EngineClassificationShow(int top, int left, Image image)
        {
            if (engineClassification == null)
            {
                engineClassification = new EngineClassification();
            }
            engineImg = image;
            engineClassification.Top = top;
            engineClassification.Left = left;
            engineClassification.Show();
        }

        private void Engine_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            WrapPanel engine = sender as WrapPanel;
            engineImg.Source = (engine.Children[0] as Image).Source;
            engineImg.Uid = engine.Uid;
            // Tag holds the engine name and Uid the address template; both go to the in-memory
            // settings for this run and to Configure.ini for the next start.
            Register.conf.EngineSource = engine.Tag.ToString();
            Register.conf.EngineDddress = engine.Uid;
            Register.IniWriteValue("Configure", "EngineSource", engine.Tag.ToString(), @"Conf\Configure.ini");
            Register.IniWriteValue("Configure", "EngineDddress", engine.Uid, @"Conf\Configure.ini");
            Hide();
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            // Hide rather than Close keeps the cached instance usable, since a closed window
            // cannot be shown again.
            Hide();
        }
    }
}
