using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using SkinBlueGreen.Controls;
namespace SkinBlueGreen.Pages
{
    /// <summary>
    ///     SetUp.xaml 的交互逻辑
    /// </summary>
    public partial class SetUp : Page
    {
        //页面加载事件
        private void SetUp_Page_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            //海一 浏览器内核 开始
            switch (Convert.ToInt32(Register.conf.SyvoniaStartup))
            {
                // A saved value outside 1 to 4 checks none of these buttons and leaves them
                // unchanged.
                case 1: HaoieStartup_1.IsChecked = true; break;

                case 2: HaoieStartup_2.IsChecked = true; break;

                case 3: HaoieStartup_3.IsChecked = true; break;

                case 4: HaoieStartup_4.IsChecked = true; break;
            }
            //海一 浏览器内核 结束

            //海一_IE模式启动 开始
            HaoieStartupIE.IsChecked = Convert.ToBoolean(Register.conf.HaoieStartupIE);
            //海一_IE模式启动 结束

            //海一_下载管理器 开始
            DownloadManager.SelectedIndex = Convert.ToInt32(Register.conf.DownloadManager);
            //海一_下载管理器 结束

            //海一_保存文件目录 开始
            DownloadSaveAddress.Text = Convert.ToString(Register.conf.DownloadSaveAddress);
            //海一_保存文件目录 结束

            //海一_每次下载都询问保存地址 开始
            DownloadPromptSaveAddres.IsChecked = Convert.ToBoolean(Register.conf.DownloadPromptSaveAddres);
            //海一_每次下载都询问保存地址 结束

            //海一_下载保存地址位置 开始
            PositionADownloadSaveAddress.IsChecked = Convert.ToBoolean(Register.conf.PositionADownloadSaveAddress);
            //海一_下载保存地址位置 结束

            //海一_地址栏添加标签 开始
            if (Convert.ToBoolean(Register.conf.AddressBarNewTag))
            {
                // The true and false buttons form a pair, and one of them is always checked here.
                AddressBarNewTag_True.IsChecked = true;
            }
            else
            {
                AddressBarNewTag_False.IsChecked = true;
            }
            //海一_地址栏添加标签 结束

            //海一_标签添加位置 开始
            switch (Convert.ToInt32(Register.conf.NewTag))
            {
                // Values other than 1 or 2 leave both buttons unchanged.
                case 1: NewTag_1.IsChecked = true; break;

                case 2: NewTag_2.IsChecked = true; break;
            }
            //海一_标签添加位置 结束

            //海一_标签位置栏 开始
            NawTagPosition.SelectedIndex = Convert.ToInt32(Register.conf.NawTagPosition);
            //海一_标签位置栏 结束

            //海一_收藏夹位置 开始
            PositionFavoritesURL.IsChecked = Convert.ToBoolean(Register.conf.PositionFavoritesURL);
            //海一_收藏夹位置 结束

            //海一_新建链接位置 开始
            if (Convert.ToBoolean(Register.conf.PositionNewConnect))
            {
                // As with the address bar pair, one of the two buttons is always checked.
                PositionNewConnect_True.IsChecked = true;
            }
            else
            {
                PositionNewConnect_False.IsChecked = true;
            }
            //海一_新建链接位置 结束

            //海一_主页按钮 开始
            if (Convert.ToBoolean(Register.conf.HomeButton))
            {
                HomeButton_True.IsChecked = true;
            }
            else
            {
                HomeButton_False.IsChecked = true;
            }
            //海一_主页按钮 结束

            //海一_标签切换 开始
            EscTagSwitchingTag.SelectedIndex = Convert.ToInt32(Register.conf.EscTagSwitchingTag);
            //海一_标签切换 结束

            //海一_标签左键双击 开始
            TagLeftDoubleClick.IsChecked = Convert.ToBoolean(Register.conf.TagLeftDoubleClick);
            //海一_标签左键双击 结束

            //海一_标签右键单击 开始
            TagClickRight.IsChecked = Convert.ToBoolean(Register.conf.TagClickRight);
            //海一_标签右键单击 结束

            //海一_切开多动作 开始
            EscHaoiePluralityTag.IsChecked = Convert.ToBoolean(Register.conf.EscSyvoniaPluralityTag);
            //海一_切开多动作 结束

            //海一 内核模式 开始
            switch (Convert.ToInt32(Register.conf.SyvoniaKernelMode))
            {
                // The saved mode is checked before the version test below, so a saved mode newer
                // than the installed control can stay checked on a disabled button.
                case 7: HaoieKernelMode_7.IsChecked = true; break;

                case 8: HaoieKernelMode_8.IsChecked = true; break;

                case 9: HaoieKernelMode_9.IsChecked = true; break;

                case 10: HaoieKernelMode_10.IsChecked = true; break;
            }
            // The control is created only to read Version, whose major number is the installed
            // browser control's version; it is never shown or added to the page.
            var WebBrowser = new System.Windows.Forms.WebBrowser();
            // Each case disables the modes above the installed major version; for major 8, modes 7
            // and 8 stay enabled while 9 and 10 are disabled. Majors above 10 count as 10.
            switch (Math.Min(WebBrowser.Version.Major, 10))
            {
                // Major 6 is below every offered mode, so all four are disabled.
                case 6:
                    HaoieKernelMode_7.IsEnabled = false;
                    HaoieKernelMode_8.IsEnabled = false;
                    HaoieKernelMode_9.IsEnabled = false;
                    HaoieKernelMode_10.IsEnabled = false;
                    break;

                case 7:
                    HaoieKernelMode_8.IsEnabled = false;
                    HaoieKernelMode_9.IsEnabled = false;
                    HaoieKernelMode_10.IsEnabled = false;
                    break;

                case 8:
                    HaoieKernelMode_9.IsEnabled = false;
                    HaoieKernelMode_10.IsEnabled = false;
                    break;

                case 9:
                    HaoieKernelMode_10.IsEnabled = false;
                    break;

                // Major 10 and above covers every offered mode, so nothing is disabled.
                case 10:
                    break;

                // Any major number below 6 also disables all four mode buttons, so then no kernel
                // mode can be picked.
                default:
                    HaoieKernelMode_7.IsEnabled = false;
                    HaoieKernelMode_8.IsEnabled = false;
                    HaoieKernelMode_9.IsEnabled = false;
                    HaoieKernelMode_10.IsEnabled = false;
                    break;
            }
            WebBrowser.Dispose();
            //海一 内核模式 结束

            //海一_标题栏双击事件 开始
            switch (Convert.ToInt32(Register.conf.TitlePanelLeftDoubleClick))
            {
                // Only 1 and 2 are handled; any other saved value checks neither button.
                case 1: TitlePanelLeftDoubleClick_1.IsChecked = true; break;

                case 2: TitlePanelLeftDoubleClick_2.IsChecked = true; break;
            }
            //海一_标题栏双击事件 结束

            //海一_标题栏右键事件 开始
            switch (Convert.ToInt32(Register.conf.TitlePanelRightDoubleClick))
            {
                // As above, only 1 and 2 check a button.
                case 1: TitlePanelRightDoubleClick_1.IsChecked = true; break;

                case 2: TitlePanelRightDoubleClick_2.IsChecked = true; break;
            }
            //海一_标题栏右键事件 结束

            //海一_窗体特效 开始
            WindowEffect.IsChecked = Convert.ToBoolean(Register.conf.WindowEffect);
            //海一窗体特效 结束

            //海一_窗体特效模式2 开始
            WindowEffectTyep.SelectedIndex = Convert.ToInt32(Register.conf.WindowEffectTyep);
            //海一_窗体特效模式2 结束

            //海一_按钮特效 开始
            ButtonEffect.IsChecked = Convert.ToBoolean(Register.conf.ButtonEffect);
            //海一_按钮特效 结束

            //海一按钮特效模式2 开始
            ButtonEffectTyep.SelectedIndex = Convert.ToInt32(Register.conf.ButtonEffectTyep);
            //海一按钮特效模式2 结束

            //海一_透明度滑块 开始
            JunctionCenterHyaline.Value = Convert.ToDouble(Register.conf.JunctionCenterHyaline);
            //海一_透明度滑块 结束

            //海一 透明度 开始
            Background.Opacity = Convert.ToDouble(Register.conf.JunctionCenterHyaline);
            //海一 透明度 结束
        }
    }
}
