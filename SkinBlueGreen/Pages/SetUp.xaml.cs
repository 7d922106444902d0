/*
 * Settings page logic: the header text blocks navigate a shared frame to another page, a marker
 * border slides under whichever header item the pointer is over, and four side borders jump the
 * scroll viewer to fixed section offsets. A side border is highlighted by setting its background
 * brush opacity to 1 and the other three to 0. The click handler and the wheel handler both rely
 * on the same offsets (0, 493, 988, 1358), so changing the section layout means updating both.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SkinBlueGreen.Controls;

namespace SkinBlueGreen.Pages
{
    /// <summary>
    /// 系统设置页面逻辑 
    /// </summary>
    public partial class SetUp : Page
    {
        public SetUp()
        {
            // Must run first so that named elements such as TitleStyle_Bor and SetUp_SV exist
            // before any handler uses them.
            InitializeComponent();
        }
        /// <summary>鼠标进入头部导航时，将导航标记移到该按钮下方</summary>
        private void TB_MouseEnter(object sender, MouseEventArgs e)
        {
            // The handler assumes the sender is a TextBlock; any other sender makes the cast yield
            // null and the next line throws.
            var _tb = sender as TextBlock;
            var _margin = _tb.Margin;
            // Only the hovered item's left margin is copied, so header items must be placed by
            // Margin.Left; the top is fixed at 48 and right and bottom are 0.
            TitleStyle_Bor.Margin = new Thickness(_margin.Left, 48, 0, 0);
            TitleStyle_Bor.Visibility = Visibility.Visible;
        }
        /// <summary>鼠标离开头部导航时，将导航标记移回系统设置按钮下方</summary>
        private void TB_MouseLeave(object sender, MouseEventArgs e)
        {
            // The marker returns under the settings item, because this page is the settings page;
            // its visibility is left unchanged.
            var _margin = SetUp_TB.Margin;
            TitleStyle_Bor.Margin = new Thickness(_margin.Left, 48, 0, 0);
        }
        /// <summary>设置界面头部鼠标抬起事件：皮肤设置、系统设置、帮助说明、一键美化共四个按钮</summary>
        private void TB_ButtonUP(object sender, MouseButtonEventArgs e)
        {
            var _bor = sender as TextBlock;
            // The assembly part of the pack URI comes from Register.IniReadValue called with
            // "Skin", "SName" and the configure.ini path. For example, a value of SkinBlueGreen
            // gives "/SkinBlueGreen;component/Pages/SkinSet.xaml". Any name not listed here leaves
            // the frame unchanged, and SetUp_TB reloads this same page.
            if (_bor.Name == "Skin_TB") Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SkinSet.xaml", UriKind.Relative);
            else if (_bor.Name == "SetUp_TB") Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/SetUp.xaml", UriKind.Relative);
            else if (_bor.Name == "Beautify_BT") Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/Landscaping.xaml", UriKind.Relative);
            else if (_bor.Name == "Help_TB") Register.skin.Multifunctional_Frame.Source = new Uri("/" + Register.IniReadValue("Skin", "SName", "Conf\\Configure.ini") + ";component/Pages/Help.xaml", UriKind.Relative);
        }
        /// <summary>设置界面边框鼠标抬起事件：基本设置、标签设置、高级设置、特色功能共四个按钮，滚动到对应的设置内容</summary>
        private void Bor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var _bor = sender as Border;
            // The branch is chosen by the element name, so a renamed border in XAML silently does
            // nothing.
            if (_bor.Name == "BasisSetUp_Bor")
            {
                // Each offset is the top of its section in the scroll content. Opacity is changed
                // on the existing brush rather than replacing it, so exactly one border ends at 1
                // and the other three at 0.
                SetUp_SV.ScrollToVerticalOffset(0);
                var _brush = BasisSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 1d;
                _brush = TagSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SeniorSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SpecialEfficiency_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
            }
            else if (_bor.Name == "TagSetUp_Bor")
            {
                SetUp_SV.ScrollToVerticalOffset(493);
                var _brush = TagSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 1d;
                _brush = BasisSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SeniorSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SpecialEfficiency_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
            }
            else if (_bor.Name == "SeniorSetUp_Bor")
            {
                SetUp_SV.ScrollToVerticalOffset(988);
                var _brush = SeniorSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 1d;
                _brush = BasisSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = TagSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SpecialEfficiency_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
            }
            else if (_bor.Name == "SpecialEfficiency_Bor")
            {
                SetUp_SV.ScrollToVerticalOffset(1358);
                var _brush = SpecialEfficiency_Bor.Background as SolidColorBrush; _brush.Opacity = 1d;
                _brush = BasisSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = TagSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SeniorSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
            }
        }
        /// <summary>滚动设置界面内容时，按滚动位置高亮对应的边框</summary>
        private void SetUp_SV_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The offset is read as the wheel event is handled and mapped to half-open ranges
            // matching the click offsets. For example, 700 falls in [493, 988), so the tag border
            // is highlighted.
            double _area = SetUp_SV.VerticalOffset;
            if (_area >= 0d && _area < 493d)
            {
                var _brush = BasisSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 1d;
                _brush = TagSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SeniorSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SpecialEfficiency_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
            }
            else if (_area >= 493d && _area < 988d)
            {
                var _brush = TagSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 1d;
                _brush = BasisSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SeniorSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SpecialEfficiency_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
            }
            else if (_area >= 988d && _area < 1358d)
            {
                var _brush = SeniorSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 1d;
                _brush = BasisSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = TagSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SpecialEfficiency_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
            }
            else if (_area >= 1358d)
            {
                // The last range has no upper bound, so any offset past 1358 keeps the final
                // section highlighted.
                var _brush = SpecialEfficiency_Bor.Background as SolidColorBrush; _brush.Opacity = 1d;
                _brush = BasisSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = TagSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
                _brush = SeniorSetUp_Bor.Background as SolidColorBrush; _brush.Opacity = 0d;
            }
        }
    }
}
