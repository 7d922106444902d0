/*
 * Handles clicks on the skin's toolbar images, dispatching on the clicked image's Name. Most
 * buttons forward a command string with Register.WebId to Register._window, while Search and Home
 * open a new tag through TagAdd. History and Favorite open popups placed from on-screen
 * coordinates. The control-center button toggles a frame over the current tag, and a Name that
 * matches no case does nothing.
 */
using System;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SkinBlueGreen.DraviRix;
using SkinBlueGreen.Controls;
using System.Windows.Media.Animation;
using System.Data.SqlServerCe;
using Microsoft.Win32;
using System.Windows.Threading;
using SkinBlueGreen.Pages;

namespace SkinBlueGreen
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin : UserControl
    {
        #region 事件 - 控件的单击事件：Img_ButtonUp ##########################################################################

        /// <summary>
        /// 控件的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Img_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The handler must be attached only to Image elements, because a null result here
            // makes the Name lookup throw.
            Image Img = (sender as Image);
            switch (Img.Name)
            {
                case "History_Img":     //  浏览器 - 历史记录：按钮的单击事件
                    // When maximized, the popup is placed just below the address border at left 0.
                    // Otherwise the window's Top and Left plus the resize border thickness minus
                    // one are added to turn the offset into screen coordinates. Both branches also
                    // pass the border's point relative to its window.
                    if (Window.GetWindow(WebUrl_Bor).WindowState == WindowState.Maximized)
                    {
                        History.HistoryShow(WebUrl_Bor.ActualHeight, 0, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new System.Windows.Point(0, 0)), "");
                    }
                    else
                    {
                        History.HistoryShow(Window.GetWindow(WebUrl_Bor).Top + WebUrl_Bor.ActualHeight + System.Windows.Forms.SystemInformation.HorizontalResizeBorderThickness - 1, Window.GetWindow(WebUrl_Bor).Left + System.Windows.Forms.SystemInformation.HorizontalResizeBorderThickness - 1, WebUrl_Bor.ActualWidth, WebUrl_Bor.TransformToAncestor(Window.GetWindow(WebUrl_Bor)).Transform(new System.Windows.Point(0, 0)), "");
                    }
                    break;  //  Break

                case "WebBack_Img":     //  浏览器 - 后退键：按钮的单击事件
                    // Back, forward, undo and refresh all use the same pattern: a command code
                    // sent with the current WebId as the only argument.
                    Register._window.HaoieOrder("WEBHT", Register.WebId);
                    break;  //  Break

                case "WebGoForward_Img":    //  浏览器 - 向前键：按钮的单击事件
                    Register._window.HaoieOrder("WEBQJ", Register.WebId);
                    break;  //  Break

                case "Webundo_Img":     //  浏览器 - 撤销键：按钮的单击事件
                    Register._window.HaoieOrder("WEBCX", Register.WebId);
                    break;  //  Break

                case "Search_Img":  //  浏览器 - 搜索键：按钮的单击事件
                    string Engine = EngineClassification_Img.Source.ToString();
                    // The engine is identified by the image file name, for example a Source ending
                    // in "/Baidu_Logo.png" becomes "Baidu_Logo.png" and then "Baidu_Logo" after
                    // the split.
                    Engine = Engine.Substring(Engine.LastIndexOf("/") + 1);
                    string[] EngineName = Engine.Split('.');
                    string EngineParam;
                    switch (EngineName[0])
                    {
                        case "Baidu_Logo":
                            EngineParam = "&tn=YOUR_BAIDU_TN";
                            break;
                        case "SouGou_Logo":
                            EngineParam = "&pid=YOUR_SOGOU_PID";
                            break;
                        case "TaoBao_Logo":
                            EngineParam = "&pid=YOUR_TAOBAO_PID";
                            break;
                        // Engines without a matching logo name get no extra query parameter.
                        default:
                            EngineParam = "";
                            break;
                    }

                    // The search text is UTF-8 URL-encoded so spaces and non-ASCII characters
                    // survive in the query string, for example a space becomes "+".
                    string query = HttpUtility.UrlEncode(SearchContent_Text.Text, Encoding.GetEncoding("UTF-8"));

                    // The engine image's Uid holds the URL format string, whose {0} receives the
                    // encoded query, and the engine parameter is appended after formatting.
                    Register._window.TagAdd(string.Format(EngineClassification_Img.Uid, query) + EngineParam);
                    break;  //  Break

                case "WebHome_Img": //  浏览器 - 主页键：按钮的单击事件
                    // With HomeButton off, the configured home page opens in a new tag. With it
                    // on, the home command goes to the current tag instead.
                    if (!Register.conf.HomeButton)
                    {
                        Register._window.TagAdd(Register.conf.Home);
                    }
                    else
                    {
                        Register._window.HaoieOrder("WEBZY", Register.WebId);
                    }
                    break;  //  Break

                case "WebAccess_Img":   //  浏览器 - 访问键：按钮的单击事件
                    // The command argument joins the tag id and the typed address with a comma,
                    // for example "3,example.org".
                    Register._window.HaoieOrder("WEBFW", Register.WebId + "," + URL_Text.Text);
                    break;  //  Break

                case "JunctionCenter_Img":  //  浏览器 - 集控中心键：按钮的单击事件
                    // Opening the frame hides the current tag and reloads the Index page on every
                    // open. Closing it reactivates that tag.
                    if (Multifunctional_Frame.Visibility == Visibility.Collapsed)
                    {
                        Register._window.CollapsedTag(Register.WebId);
                        Multifunctional_Frame.Visibility = Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/Index.xaml", UriKind.Relative);
                    }
                    else
                    {
                        Register._window.TagActive(Register.WebId);
                        Multifunctional_Frame.Visibility = Visibility.Collapsed;
                    }

                    break;  //  Break

                case "WebRenovate_Img": //  浏览器 - 刷新键：按钮的单击事件
                    Register._window.HaoieOrder("WEBSX", Register.WebId);
                    break;  //  Break

                case "Expand_Img":      //  浏览器 - 展开键：按钮的单击事件
                    break;  //  Break

                case "Favorite_Img":    //  浏览器 - 收藏夹 - 导航条：按钮的单击事件
                    System.Windows.Point ImgPoint = Favorite_Img.TransformToAncestor(Window.GetWindow(Favorite_Img)).Transform(new System.Windows.Point(0, 0));
                    // Outside the maximized state the window's Top and Left are added to reach
                    // screen coordinates. Height puts the popup under the icon and 10 shifts it
                    // right, and the casts truncate fractions.
                    if (Register._window.WindowState != WindowState.Maximized)
                    {
                        int top = (int)(Register._window.Top + ImgPoint.Y + Favorite_Img.Height);
                        int left = (int)(Register._window.Left + ImgPoint.X + 10);
                        FavoritesImg.FavoritesImgShow(top, left);
                    }
                    else
                    {
                        FavoritesImg.FavoritesImgShow((int)(ImgPoint.Y + Favorite_Img.Height), (int)(ImgPoint.X + 10));
                    }
                    break;  //  Break


            }
        }
        #endregion ######################################################################
    }
}
