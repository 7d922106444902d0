/*
 * Handles the skin's search box, border hover effects and the toolbar's history button. On Return,
 * the search text is built into a URL from the engine image's Uid template and passed to the main
 * window; after every key release the hint text is refreshed. A right-click on the history image
 * opens a popup placed near that image.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Windows.Media.Effects;
using SkinDefault.DraviRix;
using SkinDefault.Controls;

namespace SkinDefault
{
     public partial class Skin : UserControl
    {

        // 按键触发
        private void SearchContent_Text_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox MyTextBox = sender as TextBox;
            string advertisementStr;
            string[] advertisementArray;
            switch (e.Key)
            {
                case Key.Return:
                    {
                        advertisementStr = EngineClassification_Img.Source.ToString();
                        // Keeps only the image file name, so a source ending in "/Baidu_Logo.png"
                        // gives "Baidu_Logo.png", and splitting on '.' gives "Baidu_Logo" as the
                        // first part.
                        advertisementStr = advertisementStr.Substring(advertisementStr.LastIndexOf("/") + 1);
                        advertisementArray = advertisementStr.Split('.');
                        // The suffix is chosen by the file name without its extension; any
                        // unmatched name gets an empty suffix.
                        switch (advertisementArray[0])
                        {
                            case "Baidu_Logo":
                                    advertisementStr = "&tn=YOUR_BAIDU_TN";
                                break;
                            case "SouGou_Logo":
                                    advertisementStr = "&pid=YOUR_SOGOU_PID";
                                break;
                            case "TaoBao_Logo":
                                    advertisementStr = "&pid=YOUR_TAOBAO_PID";
                                break;
                            default:
                                    advertisementStr = "";
                                break;

                        }
                        // The text is URL-encoded as UTF-8 before it is placed into the Uid, which
                        // acts as a format template with a {0} slot; for example "a b" becomes
                        // "a+b".
                        string str = HttpUtility.UrlEncode(MyTextBox.Text, Encoding.GetEncoding("UTF-8"));
                        str = string.Format(EngineClassification_Img.Uid, str)+ advertisementStr;
                        Register._window.TagAdd(str);
                    }
                    break;
            }
            // This runs on every key release, not only on Return, so the hint hides as soon as the
            // box has text.
            if (SearchContent_Text.Text != "")
            {
                SearchContentHint_Text.Text = "";
            }
            else
            {
                SearchContentHint_Text.Text = "选择搜索引擎搜索";
            }

        }

        private void Bor_MouseEnter(object sender, MouseEventArgs e)
        {
            Register.SetEffect(sender as Border);
        }
        /// <summary>
        /// Clears the effect that was set on mouse enter.
        /// </summary>
        private void Bor_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Border).Effect = null;
        }
        #region 工具栏设置按钮
        private void Webundo_Img_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            Thickness mg = Webundo_Img.Margin;//获取坐标


            // Outside the maximized state the window's Top and Left are added, so the popup
            // follows the window's position; a vertical offset is passed before a horizontal one.
            if (Register._window.WindowState != WindowState.Maximized)
            {
                Webundo.WebundoShow((int)(Register._window.Top + mg.Top + Favorite_Img.Height), (int)(Register._window.Left + mg.Left + 10), Register._window.historyList);
            }
            else
            {
                Webundo.WebundoShow((int)(mg.Top + Favorite_Img.Height), (int)(mg.Left + 10), Register._window.historyList);
            }
        }


        #endregion

     


    }
}
