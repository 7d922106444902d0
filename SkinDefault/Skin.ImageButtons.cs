/*
 * Handles mouse-button-up on the skin's toolbar images and routes each click by the image's Name.
 * Navigation buttons send a command string plus the current tab id to the shared main window,
 * search builds a URL from the selected engine image, and other buttons open the history
 * drop-down, the favorites popup or the multifunction panel. State is shared through the static
 * Register members (_window, WebId, conf).
 */
using System;
using System.Text;
using System.Drawing;
using System.Web;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Data.SqlServerCe;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Forms;

using SkinDefault.DraviRix;
using SkinDefault.Controls;
using SkinDefault.Pages;
namespace SkinDefault
{
    /// <summary>
    /// 皮肤默认皮肤
    /// </summary>
    public partial class Skin : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 按键按下收起绘画
        /// </summary>
        private void Img_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Dispatch depends on the Name set on each Image element, so renaming an image changes
            // which branch runs.
            System.Windows.Controls.Image SenderImage = sender as System.Windows.Controls.Image;
            switch (SenderImage.Name)
            {
                //历史记录
                case "History_Img":
                    // When maximized, the address-bar border's height alone serves as the top
                    // offset and left is 0. Otherwise window Top/Left plus the resize border
                    // thickness minus 1 are added to turn it into a screen position, e.g. Top 100,
                    // height 30 and border 4 give 133.
                    if (Window.GetWindow(WebUrl_Bor).WindowState == WindowState.Maximized)
                        History.HistoryShow(WebUrl_Bor.ActualHeight, 0, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new System.Windows.Point(0, 0)), "");
                    else
                        History.HistoryShow(Window.GetWindow(WebUrl_Bor).Top + WebUrl_Bor.ActualHeight + SystemInformation.HorizontalResizeBorderThickness - 1, Window.GetWindow(WebUrl_Bor).Left + SystemInformation.HorizontalResizeBorderThickness - 1, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new System.Windows.Point(0, 0)), "");
                    break;
                //返回
                case "WebBack_Img":
                    // Back, forward, undo, refresh and access all go through HaoieOrder with a
                    // command code and the current tab id, differing only in the code.
                    Register._window.HaoieOrder("WEBHT", Register.WebId);
                    break;
                //向前
                case "WebGoForward_Img":
                    Register._window.HaoieOrder("WEBQJ", Register.WebId);
                    break;
                //还原
                case "Webundo_Img":
                    Register._window.HaoieOrder("WEBCX", Register.WebId);
                    break;
                //搜索
                case "Search_Img":
                    string AdvertisementStr = "";
                    // The engine is identified by the file name of the image source, e.g. a path
                    // ending "Baidu_Logo.png" yields "Baidu_Logo" after the last '/' cut and the
                    // split on '.'.
                    string EngineClassification = EngineClassification_Img.Source.ToString();
                    EngineClassification = EngineClassification.Substring(EngineClassification.LastIndexOf("/") + 1);
                    string[] AdvertisementArray = EngineClassification.Split('.');
                    // The matched engine only selects an extra query parameter appended after the
                    // formatted URL; any unknown logo appends nothing.
                    switch (AdvertisementArray[0])
                    {
                        case "Baidu_Logo":
                            AdvertisementStr = "&tn=BAIDU_PARTNER_ID";
                            break;
                        case "SouGou_Logo":
                            AdvertisementStr = "&pid=SOGOU_PARTNER_ID";
                            break;
                        case "TaoBao_Logo":
                            AdvertisementStr = "&pid=TAOBAO_PARTNER_ID";
                            break;
                        default:
                            AdvertisementStr = "";
                            break;
                    }
                    // The query is URL-encoded as UTF-8, so "a b" becomes "a+b" before insertion.
                    string SearchContent = HttpUtility.UrlEncode(SearchContent_Text.Text, Encoding.GetEncoding("UTF-8"));
                    // The engine image's Uid holds a URL template whose {0} receives the encoded
                    // query; a template without {0} drops the query.
                    string SearchUrl = EngineClassification_Img.Uid.ToString();
                    SearchUrl = string.Format(SearchUrl, SearchContent) + AdvertisementStr;
                    Register._window.TagAdd(SearchUrl);
                    break;
                //首页
                case "WebHome_Img":
                    // With HomeButton off the configured Home address opens in a new tab; with it
                    // on the current tab is told to go home.
                    if (!SkinDefault.Controls.Register.conf.HomeButton)
                        Register._window.TagAdd(Register.conf.Home);
                    else
                        Register._window.HaoieOrder("WEBZY", Register.WebId);
                    break;
                //访问
                case "WebAccess_Img":
                    // The command argument is the tab id and the typed address joined by a comma.
                    Register._window.HaoieOrder("WEBFW", Register.WebId + "," + URL_Text.Text);
                    break;
                //多功能面板
                case "JunctionCenter_Img":
                    // Showing the panel collapses the current tab and reloads Index.xaml each
                    // time; hiding it reactivates that tab.
                    if (Multifunctional_Frame.Visibility != Visibility.Visible)
                    {
                        Register._window.CollapsedTag(Register.WebId);
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/Index.xaml", UriKind.Relative);
                    }
                    else
                    {
                        Register._window.TagActive(Register.WebId);
                        Multifunctional_Frame.Visibility = Visibility.Hidden;
                    }
                    break;
                //刷新
                case "WebRenovate_Img":
                    Register._window.HaoieOrder("WEBSX", Register.WebId);
                    break;
                //收藏
                case "Favorite_Img":
                    GeneralTransform SourceGeneralTransform = Favorite_Img.TransformToAncestor(Window.GetWindow(Favorite_Img));
                    System.Windows.Point imagePoint = SourceGeneralTransform.Transform(new System.Windows.Point(0, 0));
                    // The popup goes just below the icon and 10 units right. Without maximization
                    // window Top/Left are added, e.g. Top 100, icon Y 40 and Height 24 give 164.
                    if (Register._window.WindowState != WindowState.Maximized)
                        FavoritesImg.FavoritesImgShow((int)(Register._window.Top + imagePoint.Y + Favorite_Img.Height), (int)(Register._window.Left + imagePoint.X + 10));
                    else
                        FavoritesImg.FavoritesImgShow((int)(imagePoint.Y + Favorite_Img.Height), (int)(imagePoint.X + 10));
                    break;
            }

        }
    }
}
