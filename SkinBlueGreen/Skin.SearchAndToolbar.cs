/*
 * Handles toolbar and search-box events for the skin control. Right-clicking the undo image opens
 * the history popup near that image, using the host window's history list. Hovering a border
 * toggles its effect. Pressing Enter in the search box builds a URL from the selected engine image
 * and passes it to the host window's TagAdd.
 */
using System;
using System.Web;
using System.Text;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Input;
using SkinBlueGreen.Controls;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Forms;
using System.Media;
using System.Windows.Shell;
using System.Data.OleDb;
using System.Net.Sockets;
using System.Data.SqlServerCe;

namespace SkinBlueGreen
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin : System.Windows.Controls.UserControl
    {
        private void Webundo_Img_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            Thickness margin = Webundo_Img.Margin;

            //特殊问题处理
            if (Register._window.WindowState != WindowState.Maximized)
            {
                // When not maximized, the window's Top and Left are added to the image margin. For
                // example, Top 100, margin.Top 5 and image height 30 give 135.
                SkinBlueGreen.DraviRix.Webundo.WebundoShow((int)(Register._window.Top + margin.Top + Favorite_Img.Height), (int)(Register._window.Left + margin.Left + 10), Register._window.historyList);
            }
            else
            {
                // When maximized, only the margins are used, with no window offset.
                SkinBlueGreen.DraviRix.Webundo.WebundoShow((int)(margin.Top + Favorite_Img.Height), (int)(margin.Left + 10), Register._window.historyList);
            }
        }

        private void Bor_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Register.SetEffect(sender as Border);
        }

        private void Bor_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as Border).Effect = null;
        }

        private void SearchContent_Text_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            System.Windows.Controls.TextBox s = sender as System.Windows.Controls.TextBox;

            switch (e.Key)
            {
                case Key.Return:
                    string source = EngineClassification_Img.Source.ToString();
                    // Keeps only the file name of the engine image, e.g. "…/Baidu_Logo.png"
                    // becomes "Baidu_Logo.png". Splitting on '.' then yields "Baidu_Logo".
                    source = source.Substring(source.LastIndexOf("/") + 1);
                    string[] engineName = source.Split('.');
                    string url;
                    // The engine name picks an extra query suffix. Unknown engines get an empty
                    // suffix.
                    switch (engineName[0])
                    {
                        case "Baidu_Logo":
                            source = "&tn=YOUR_BAIDU_TN";
                            break;
                        case "SouGou_Logo":
                            source = "&pid=YOUR_SOGOU_PID";
                            break;
                        case "TaoBao_Logo":
                            source = "&pid=YOUR_TAOBAO_PID";
                            break;
                        default:
                            source = "";
                            break;
                    }
                    // URL-encodes the typed text as UTF-8, so spaces become '+'.
                    url = HttpUtility.UrlEncode(s.Text, Encoding.GetEncoding("UTF-8"));
                    // The engine image's Uid must be a format string containing {0}, which
                    // receives the encoded text.
                    url = string.Format(EngineClassification_Img.Uid, url) + source;

                    Register._window.TagAdd(url);
                    break;
            }

            // Runs after every key-up, including Enter. The hint shows only while the search box
            // is empty.
            if (SearchContent_Text.Text != "")
            {
                SearchContentHint_Text.Text = "";
            }
            else
            {
                SearchContentHint_Text.Text = "选择搜索引擎搜索";
            }
        }
    }
}
