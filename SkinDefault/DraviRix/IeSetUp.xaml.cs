/*
 * Keeps one shared popup that IeSetUpShow places at top plus the point's Y, with its right edge at
 * left + width. It hides itself when it loses activation and passes border clicks to the Skin
 * given at the last show.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SkinDefault.Controls;

namespace SkinDefault.DraviRix
{
    /// <summary>
    /// IeSetUp.xaml 的交互逻辑
    /// </summary>
    public partial class IeSetUp : Window
    {
        private static IeSetUp ieSetUp;
        private static Skin _skin;
        public IeSetUp()
        {
            InitializeComponent();
        }

        public static void IeSetUpShow(double top, double left, double width, Point point, Skin skin)
        {
            if (ieSetUp == null)
            {
                ieSetUp = new IeSetUp();
            }
            ieSetUp.Top = top + point.Y;
            // Right-aligns the popup: left 100, width 600 and a popup Width of 150 give Left 550.
            ieSetUp.Left = left + width - ieSetUp.Width;
            ieSetUp.Show();
            _skin = skin;
        }

        public static void IeSetUpHide()
        {
            if (ieSetUp == null)
            {
                ieSetUp = new IeSetUp();
            }
            ieSetUp.Hide();
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            ieSetUp.Hide();
        }

        private void Bor_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            _skin.Bor_ButtonUp(sender, e);
        }
    }
}
