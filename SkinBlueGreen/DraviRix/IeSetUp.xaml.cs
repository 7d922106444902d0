/*
 * A settings drop-down menu shown under its box. The single window is created on first show, kept
 * in a static field and hidden rather than closed, and each item's click goes to the skin passed
 * to the most recent show.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace SkinBlueGreen.DraviRix
{
    /// <summary>
    /// 设置菜单：每一项交给皮肤的Bor_ButtonUp按名字处理
    /// </summary>
    public partial class IeSetUp : Window
    {
        private static IeSetUp ieSetUp;
        private static Skin _skin;
        public IeSetUp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Right-aligns the menu with the box, so its right edge lands at left + width.
        /// </summary>
        public static void IeSetUpShow(double top, double left, double width, Point point, Skin skin)
        {
            if (ieSetUp == null)
            {
                ieSetUp = new IeSetUp();
            }
            ieSetUp.Top = top + point.Y;
            ieSetUp.Left = left + width - ieSetUp.Width;
            ieSetUp.Show();
            // The skin is replaced on every show, so menu clicks reach the skin that opened the
            // menu most recently.
            _skin = skin;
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
