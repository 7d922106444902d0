/*
 * Fills the SetUp page's option controls from the shared settings object
 * SkinDefault.Controls.Register.conf when the page loads. Numeric settings either pick one radio
 * button from a numbered group or set a list's selected index. Boolean settings set a check box or
 * one button of a True/False pair, and the download path and the transparency go into a text box
 * and a slider. A temporary WinForms WebBrowser is created only to read its engine's major
 * version, which decides which kernel-mode buttons stay enabled, and it is disposed once that
 * check is done.
 */
using System;

namespace SkinDefault.Pages {
    
    
    /// <summary>
    /// SetUp
    /// </summary>
    public partial class SetUp : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector {
        
        
        #region 附加功能
        
        /// <summary>
        /// The steps run in order with no error handling, so if any Convert call throws on a
        /// setting it cannot convert, every control after that point keeps its initial state.
        /// </summary>
        private void SetUp_Page_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // 处理【藏族】主页面类型选择项的数据显示
            switch (Convert.ToInt32(SkinDefault.Controls.Register.conf.SyvoniaStartup))
            {
                // The saved number maps directly to the button's suffix, so a value of 3 checks
                // HaoieStartup_3, while 0, 5 or any other number falls to default and checks none
                // of the four.
                case 1:
                    HaoieStartup_1.IsChecked = true;
                    break;

                case 2:
                    HaoieStartup_2.IsChecked = true;
                    break;

                case 3:
                    HaoieStartup_3.IsChecked = true;
                    break;

                case 4:
                    HaoieStartup_4.IsChecked = true;
                    break;

                default:
                    break;
            }

            // 初始化打开方式开关
            HaoieStartupIE.IsChecked = Convert.ToBoolean(SkinDefault.Controls.Register.conf.HaoieStartupIE);

            // 处理【藏族】下载管理器的类型选择项的数据显示
            DownloadManager.SelectedIndex = Convert.ToInt32(SkinDefault.Controls.Register.conf.DownloadManager);

            // 初始化下载文件保存地址记录
            DownloadSaveAddress.Text = Convert.ToString(SkinDefault.Controls.Register.conf.DownloadSaveAddress);

            // 初始化下载文件的保存地址询问的开关
            DownloadPromptSaveAddres.IsChecked = Convert.ToBoolean(SkinDefault.Controls.Register.conf.DownloadPromptSaveAddres);

            // 处理【藏族】下载管理器存放接口的开关状态
            PositionADownloadSaveAddress.IsChecked = Convert.ToBoolean(SkinDefault.Controls.Register.conf.PositionADownloadSaveAddress);

            // 切合到【藏族】搜索地址栏展示标签的的处理
            bool addressBarNewTag = Convert.ToBoolean(SkinDefault.Controls.Register.conf.AddressBarNewTag);
            // One button of the pair is set either way, so a false setting selects the False
            // button rather than leaving both as they were.
            if (addressBarNewTag)
                AddressBarNewTag_True.IsChecked = true;
            else
                AddressBarNewTag_False.IsChecked = true;

            // 处理【藏族】新标签的标签的类型选择项的数据显示
            switch (Convert.ToInt32(SkinDefault.Controls.Register.conf.NewTag))
            {
                // Only 1 and 2 are recognised here, and any other value leaves both NewTag buttons
                // untouched.
                case 1:
                    NewTag_1.IsChecked = true;
                    break;

                case 2:
                    NewTag_2.IsChecked = true;
                    break;

                default:
                    break;
            }

            // 处理【藏族】标签管理的位置选择项的数据显示
            NawTagPosition.SelectedIndex = Convert.ToInt32(SkinDefault.Controls.Register.conf.NawTagPosition);

            // 处理【藏族】收藏夹的位置选择项的数据显示
            PositionFavoritesURL.IsChecked = Convert.ToBoolean(SkinDefault.Controls.Register.conf.PositionFavoritesURL);

            // 切合到【藏族】新建标签可用位置的处理
            bool newTab = Convert.ToBoolean(SkinDefault.Controls.Register.conf.PositionNewConnect);
            // Same pattern as the address bar pair: a true setting checks the _True button and
            // false checks the _False button.
            if (newTab)
                PositionNewConnect_True.IsChecked = true;
            else
                PositionNewConnect_False.IsChecked = true;

            // 切合到【藏族】标签组主页的处理
            bool homeButton = Convert.ToBoolean(SkinDefault.Controls.Register.conf.HomeButton);
            // The home button setting follows the same True/False pairing.
            if (homeButton)
                HomeButton_True.IsChecked = true;
            else
                HomeButton_False.IsChecked = true;

            // 处理【藏族】标签切换效果的类型选择项的数据显示
            EscTagSwitchingTag.SelectedIndex = Convert.ToInt32(SkinDefault.Controls.Register.conf.EscTagSwitchingTag);

            // 初始化左键双击开关
            TagLeftDoubleClick.IsChecked = Convert.ToBoolean(SkinDefault.Controls.Register.conf.TagLeftDoubleClick);

            // 初始化右键快捷菜单开关
            TagClickRight.IsChecked = Convert.ToBoolean(SkinDefault.Controls.Register.conf.TagClickRight);

            // 处理【藏族】复选多选内核的数据显示
            EscHaoiePluralityTag.IsChecked = Convert.ToBoolean(SkinDefault.Controls.Register.conf.EscSyvoniaPluralityTag);

            // 处理【藏族】内核模式使用的类型选择项的数据显示
            switch (Convert.ToInt32(SkinDefault.Controls.Register.conf.SyvoniaKernelMode))
            {
                // Mode numbers start at 7 to match the button suffixes, so a saved 9 checks
                // HaoieKernelMode_9. This selection runs before the engine-version switch below,
                // so a saved mode can remain checked on a button that the switch then disables.
                case 7:
                    HaoieKernelMode_7.IsChecked = true;
                    break;

                case 8:
                    HaoieKernelMode_8.IsChecked = true;
                    break;

                case 9:
                    HaoieKernelMode_9.IsChecked = true;
                    break;

                case 10:
                    HaoieKernelMode_10.IsChecked = true;
                    break;

                default:
                    break;
            }

            // 获取当前浏览器内核的引擎版本
            System.Windows.Forms.WebBrowser wb = new System.Windows.Forms.WebBrowser();
            // The major version of the installed WebBrowser engine decides which rendering modes
            // stay enabled. Each case disables every mode newer than that engine, so 8 keeps 7 and
            // 8 and disables 9 and 10. Versions above 10 count as 10.
            switch (Math.Min(wb.Version.Major, 10))
            {
                // Engine 6 gets the same result as the default branch, with all four kernel-mode
                // buttons disabled and none left usable.
                case 6:
                    // 禁用使用IE7内核
                    HaoieKernelMode_7.IsEnabled = false;

                    // 禁用使用IE8内核
                    HaoieKernelMode_8.IsEnabled = false;

                    // 禁用使用IE9内核
                    HaoieKernelMode_9.IsEnabled = false;

                    // 禁用使用IE10内核
                    HaoieKernelMode_10.IsEnabled = false;
                    break;

                case 7:
                    // 禁用使用IE8内核
                    HaoieKernelMode_8.IsEnabled = false;

                    // 禁用使用IE9内核
                    HaoieKernelMode_9.IsEnabled = false;

                    // 禁用使用IE10内核
                    HaoieKernelMode_10.IsEnabled = false;
                    break;

                case 8:
                    // 禁用使用IE9内核
                    HaoieKernelMode_9.IsEnabled = false;

                    // 禁用使用IE10内核
                    HaoieKernelMode_10.IsEnabled = false;
                    break;

                case 9:
                    // 禁用使用IE10内核
                    HaoieKernelMode_10.IsEnabled = false;
                    break;

                // Version 10 and above supports every listed mode, so nothing is disabled.
                case 10:
                    break;

                // Any major version below 6 falls here and disables all four modes.
                default:
                    // 禁用使用IE7内核
                    HaoieKernelMode_7.IsEnabled = false;

                    // 禁用使用IE8内核
                    HaoieKernelMode_8.IsEnabled = false;

                    // 禁用使用IE9内核
                    HaoieKernelMode_9.IsEnabled = false;

                    // 禁用使用IE10内核
                    HaoieKernelMode_10.IsEnabled = false;
                    break;
            }
            // The control is released here because it exists only to supply Version and is never
            // added to the page.
            wb.Dispose();

            // 处理【藏族】上默认按键左键双击效果的类型选择项的数据显示
            switch (Convert.ToInt32(SkinDefault.Controls.Register.conf.TitlePanelLeftDoubleClick))
            {
                // As with the other numbered groups, 1 checks the _1 button and 2 checks the _2
                // button, and anything else checks neither.
                case 1:
                    TitlePanelLeftDoubleClick_1.IsChecked = true;
                    break;

                case 2:
                    TitlePanelLeftDoubleClick_2.IsChecked = true;
                    break;

                default:
                    break;
            }

            // 处理【藏族】上默认按键右键双击效果的类型选择项的数据显示
            switch (Convert.ToInt32(SkinDefault.Controls.Register.conf.TitlePanelRightDoubleClick))
            {
                // Same mapping as the left double-click group, but read from a separate setting.
                case 1:
                    TitlePanelRightDoubleClick_1.IsChecked = true;
                    break;

                case 2:
                    TitlePanelRightDoubleClick_2.IsChecked = true;
                    break;

                default:
                    break;
            }

            // 处理【藏族】窗体特效开关
            WindowEffect.IsChecked = Convert.ToBoolean(SkinDefault.Controls.Register.conf.WindowEffect);

            // 处理【藏族】窗体特效的类型选择项的数据显示
            WindowEffectTyep.SelectedIndex = Convert.ToInt32(SkinDefault.Controls.Register.conf.WindowEffectTyep);

            // 处理【藏族】按键特效开关
            ButtonEffect.IsChecked = Convert.ToBoolean(SkinDefault.Controls.Register.conf.ButtonEffect);

            // 处理【藏族】按键特效的类型选择项的数据显示
            ButtonEffectTyep.SelectedIndex = Convert.ToInt32(SkinDefault.Controls.Register.conf.ButtonEffectTyep);

            // 初始化主次布局区域顶部控件结合处的透明度
            double HyalineState = Convert.ToDouble(SkinDefault.Controls.Register.conf.JunctionCenterHyaline);
            // The transparency setting is converted twice, once for the slider and once for the
            // page background's opacity, so both start from the same number. For example, a stored
            // 0.5 sets the slider to 0.5 and the background brush opacity to 0.5.
            JunctionCenterHyaline.Value = HyalineState;
            Background.Opacity = Convert.ToDouble(SkinDefault.Controls.Register.conf.JunctionCenterHyaline);
        }

        #endregion
    }
}
