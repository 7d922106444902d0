/*
 * One mouse-up handler serves the skin's border buttons, switching on the sender Border's Name.
 * Window buttons change Register._window's state, and pop-up buttons open their panels at
 * positions taken from the button's place in the window. Settings and skin buttons either create a
 * tab or reselect it, then load their page into Multifunctional_Frame. Page commands go to the
 * main window together with Register.WebId, the id of the selected tab, so they act on that tab. A
 * Name with no case falls through and does nothing.
 */
using SkinBlueGreen.DraviRix;
using SkinBlueGreen.Controls;
using System;
using System.Data.SqlServerCe;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Web;

namespace SkinBlueGreen
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin : System.Windows.Controls.UserControl
    {
        public void Bor_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The XAML Name of the clicked border picks the action, so renaming a border in XAML
            // silently disconnects it from its case here.
            Border thisBorder = sender as Border;
            switch (thisBorder.Name)
            {
                case "SetUp_Bor":
                    // When maximized, the window's Top and Left are not added and 0, 0 is passed.
                    // Otherwise the window's Top (plus the system resize border thickness minus
                    // one) and Left are passed. The button's offset inside the window comes from
                    // TransformToAncestor in both cases.
                    if (Window.GetWindow(SetUp_Bor).WindowState == WindowState.Maximized)
                    {
                        IeSetUp.IeSetUpShow(0, 0, Window.GetWindow(SetUp_Bor).ActualWidth, SetUp_Bor.TransformToAncestor(Window.GetWindow(SetUp_Bor)).Transform(new Point(0, 0)), this);
                    }
                    else
                    {
                        IeSetUp.IeSetUpShow(Window.GetWindow(SetUp_Bor).Top + SystemInformation.HorizontalResizeBorderThickness - 1, Window.GetWindow(SetUp_Bor).Left, Window.GetWindow(SetUp_Bor).ActualWidth, SetUp_Bor.TransformToAncestor(Window.GetWindow(SetUp_Bor)).Transform(new Point(0, 0)), this);
                    }
                    break;
                case "Skin_Bor":
                    // A tab's outer border is registered as "TagOuter_Bor" plus its id, so finding
                    // "TagOuter_Bor_PifuSheZzhi" means the skin settings tab with id
                    // "_PifuSheZzhi" is already open.
                    Border skinSetTab = TagSet_Grid.FindName("TagOuter_Bor_PifuSheZzhi") as Border;
                    if (skinSetTab == null)
                    {
                        // No tab yet: build its icon, add it through Register.RegAddTag and
                        // SetTag, and show SkinSet.xaml in the frame.
                        Image webLogo = new Image();
                        webLogo.Source = new BitmapImage(new Uri("Images/皮肤中心2.png", UriKind.Relative));
                        Register.RegAddTag("_PifuSheZzhi", "皮肤设置", webLogo);
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/SkinSet.xaml", UriKind.Relative);
                        Register._window.SetTag("皮肤设置", "_PifuSheZzhi", webLogo);
                    }
                    else
                    {
                        // SetUpTag receives the old Register.WebId before it is overwritten, so
                        // the previously selected tab can be switched away from; swapping these
                        // two lines would pass the new id twice.
                        SetUpTag(Register.WebId, "_PifuSheZzhi");
                        Register.WebId = "_PifuSheZzhi";
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/SkinSet.xaml", UriKind.Relative);
                    }
                    break;
                case "Mix_Bor":
                    //设置主窗口为最小化
                    Register._window.WindowState = WindowState.Minimized;
                    break;
                case "Max_Bor":
                    //控制请求"最大化",若状态是"最大化",则将窗口更改为"还原",否则更改为"最大化"
                    if (Register._window.WindowState == WindowState.Maximized) 
                    {
                        Register._window.WindowState = WindowState.Normal;
                    } 
                    else
                    {
                        Register._window.WindowState = WindowState.Maximized;
                    }
                    break;
                case "Esc_Bor":
                    //设置程序退出,
                    //若多标签数量大于等于"4"则调用"多标签关闭",否则直接调用程序退出
                    if (TagSet_Grid.Children.Count >= 4)
                    {
                        // With more than one tab open, the conf flag decides between asking first
                        // through the multi-tab dialog and exiting directly.
                        if (Register.conf.EscSyvoniaPluralityTag)
                        {
                            PluralityOfTheTags.PluralityOfTheTagsShow();
                        }
                        else
                        {
                            Register._window.EscHaoie();
                        }
                    }
                    else
                    {
                        Register._window.EscHaoie();
                    }
                    break;
                case "QuickWeb_Bor":
                    //菜单Haoie快速访问
                    FenestellaPosition(QuickWebUrl_Bor);
                    if (QuickWebUrl_Bor.Visibility == Visibility.Collapsed)
                    {
                        QuickWebUrl_Bor.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        QuickWebUrl_Bor.Visibility = Visibility.Collapsed;
                    }
                    break;
                case "PluralityOfTheTags_NO":
                    //取消关闭多个标签
                    break;
                case "Anenst_Bor":
                    //菜单活蛤蟆
                    AnenstHaoIe.AnenstHaoIeShow();
                    break;
                // The confirm button of the multi-tab dialog closes the main window instead of
                // calling EscHaoie.
                case "PluralityOfTheTags_YES":
                    //关闭多个标签
                    Register._window.Close();
                    break;
                case "HaoieOptions_Bor":
                    Border setUpTab = TagSet_Grid.FindName("TagOuter_Bor_SyvoniaSheZhi") as Border;
                    if (setUpTab == null)
                    {
                        Image webLogo = new Image();
                        webLogo.Source = new BitmapImage(new Uri("Images/设置中心2.png", UriKind.Relative));
                        Register.RegAddTag("_SyvoniaSheZhi", "Haoie设置", webLogo);
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/SetUp.xaml", UriKind.Relative);
                        Register._window.SetTag("Haoie设置", "_SyvoniaSheZhi", webLogo);
                    }
                    else
                    {
                        SetUpTag(Register.WebId, "_SyvoniaSheZhi");
                        Register.WebId = "_SyvoniaSheZhi";
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/SetUp.xaml", UriKind.Relative);
                    }
                    break;
                case "EngineClassification_Bor":
                    //菜单引擎分类
                    Point enginePoint = EngineClassification_Bor.TransformToAncestor(Window.GetWindow(EngineClassification_Bor)).Transform(new Point(0, 0));
                    Window engineWindow= Window.GetWindow(EngineClassification_Bor);
                    if (engineWindow.WindowState != WindowState.Maximized)
                    {
                        EngineClassification.EngineClassificationShow((int)(enginePoint.Y + engineWindow.Top + SearchBar_Bor.Height), (int)(enginePoint.X + engineWindow.Left), EngineClassification_Img);
                    }
                    else
                    {
                        EngineClassification.EngineClassificationShow((int)(enginePoint.Y + SearchBar_Bor.Height), (int)enginePoint.X, EngineClassification_Img);
                    }
                    break;
                case "WebAttribute_Bor":
                    //调用浏览器析理模式
                    Register._window.HaoieOrder("WYSX", Register.WebId);
                    break;
                case "PrintWeb_Bor":
                    //调用打印界面功能
                    Register._window.HaoieOrder("DYWY", Register.WebId);
                    break;
                case "PrintPreview_Bor":
                    //调用打印预览功能
                    Register._window.HaoieOrder("DYYL", Register.WebId);
                    break;
                case "PrintSettings_Bor":
                    //调用页面设置功能
                    Register._window.HaoieOrder("DYSZ", Register.WebId);
                    break;
                case "SaveWeb_Bor":
                    //调用收藏网页功能
                    Register._window.HaoieOrder("BCWY", Register.WebId);
                    break;
                case "Feedback_Bor":
                    //多建立一个调用建议与反馈的功能
                    Register._window.TagAdd("http://bbs.forum.example/");
                    break;
            }
        }
    }
}
