/*
 * Handles mouse-button-up on the skin's toolbar and title borders by switching on the clicked
 * Border's Name. Window cases minimize, maximize, restore or close Register._window. Popup cases
 * place a panel from the border's offset inside its window, adding the window's Top and Left only
 * when it is not maximized. Tag cases either register a new tag and load its page into
 * Multifunctional_Frame, or switch to the open tag through SetUpTag and Register.WebId. Command
 * cases pass a code and the current Register.WebId to HaoieOrder.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Media.Imaging;
using SkinDefault.Controls;
using SkinDefault.DraviRix;
namespace SkinDefault
{
    /// <summary>
    /// Skin.xaml 的交互逻辑
    /// </summary>
    public partial class Skin : UserControl
    {
 
        /// <summary>
        /// Must be wired only to Border elements, because the switch reads bor.Name. A name that
        /// matches no case does nothing.
        /// </summary>
        public void Bor_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            Border bor = sender as Border;
            switch (bor.Name)
            {
 
                case "SetUp_Bor":
                    {
                        // When maximized, the window's Top and Left are not used, so the panel
                        // gets 0,0 as its origin.
                        if (Window.GetWindow(SetUp_Bor).WindowState == WindowState.Maximized)
                        {
                            IeSetUp.IeSetUpShow(0, 0, Window.GetWindow(SetUp_Bor).ActualWidth, SetUp_Bor.TransformToAncestor(Window.GetWindow(SetUp_Bor)).Transform(new Point(0, 0)), this);
                          }
                        else
                        {
                            // Top gets the horizontal resize border thickness minus one. For
                            // example, Top 100 with a thickness of 4 gives 103.
                            IeSetUp.IeSetUpShow(Window.GetWindow(SetUp_Bor).Top + System.Windows.Forms.SystemInformation.HorizontalResizeBorderThickness - 1, Window.GetWindow(SetUp_Bor).Left, Window.GetWindow(SetUp_Bor).ActualWidth, SetUp_Bor.TransformToAncestor(Window.GetWindow(SetUp_Bor)).Transform(new Point(0, 0)), this);
                           }
                        break; 
                    }
                case "Skin_Bor":
                    {

                        // The lookup fails (null) when this tag has not been opened, so a new tag
                        // is created. Otherwise the existing one is activated.
                        Border tagBorder = TagSet_Grid.FindName("TagOuter_Bor_PifuSheZzhi") as Border;
                        if (tagBorder == null)
                        {
                            Image logo = new Image();
                            logo.Source = new BitmapImage(new Uri(@"Images/皮肤中心2.png", UriKind.Relative));
                            // The tag is registered before the frame page is loaded and before the
                            // window is given the tag.
                            Controls.Register.RegAddTag("_PifuSheZzhi", "皮肤设置", logo);
                            Multifunctional_Frame.Visibility = System.Windows.Visibility.Visible;
                            Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/SkinSet.xaml", UriKind.Relative);
                           Register._window.SetTag ("皮肤设置", "_PifuSheZzhi", logo);
                            break; 
                        }
                        // SetUpTag gets the previous WebId before it is overwritten, so it can
                        // move from the old tag to this one.
                        SetUpTag(Register.WebId, "_PifuSheZzhi");
                        Register.WebId = "_PifuSheZzhi";
                        Multifunctional_Frame.Visibility = System.Windows.Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/SkinSet.xaml", UriKind.Relative);
                        break;
                    }
                case "Mix_Bor":
                    { Register._window.WindowState = WindowState.Minimized; break; }
                case "Max_Bor":
                    {
                        // Toggles the window: any state other than maximized becomes maximized,
                        // and maximized becomes normal.
                        if ( Register._window.WindowState != WindowState.Maximized) { Register._window.WindowState = WindowState.Maximized; }
                        else { Register._window.WindowState = WindowState.Normal; }
                      break;
                    }
                case "Esc_Bor":
                    {
                        // With four or more children in TagSet_Grid, the config flag decides
                        // whether a confirmation dialog appears instead of closing at once. Fewer
                        // children always close directly.
                        if (TagSet_Grid.Children.Count >= 4)
                        {
                            if (Register.conf.EscSyvoniaPluralityTag == true)
                            { PluralityOfTheTags.PluralityOfTheTagsShow(); break; }
                            else { Register._window.EscHaoie(); break; }
                        }
                         Register._window.EscHaoie(); break;
                    }
                case "QuickWeb_Bor":
                    {
                        // The panel is repositioned before its visibility is toggled, so it
                        // appears at the current place.
                        FenestellaPosition(QuickWebUrl_Bor);
                        if (QuickWebUrl_Bor.Visibility == System.Windows.Visibility.Collapsed)
                        {
                            QuickWebUrl_Bor.Visibility = System.Windows.Visibility.Visible;
                            break;
                        }
                        else { QuickWebUrl_Bor.Visibility = System.Windows.Visibility.Collapsed; break; }
                    }
                case "Anenst_Bor":
                    {
                        AnenstHaoIe.AnenstHaoIeShow();
                        break;
                    }
                // Confirming in the multi-tag dialog closes the whole window.
                case "PluralityOfTheTags_YES":
                     {
                         Register._window.Close();
                         break;
                     }
                case "SyvoniaOptions_Bor":
                    {
                        // Same create-or-activate pattern as the skin tag, with its own key, icon
                        // and page.
                        Border tagBorder = TagSet_Grid.FindName("TagOuter_Bor_SyvoniaSheZhi") as Border;
                        if (tagBorder == null)
                        {
                            Image logo = new Image();
                            logo.Source = new BitmapImage(new Uri(@"Images/设置中心2.png", UriKind.Relative));
                            Controls.Register.RegAddTag("_SyvoniaSheZhi", "Haoie设置", logo);
                            Multifunctional_Frame.Visibility = System.Windows.Visibility.Visible;
                            Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/SetUp.xaml", UriKind.Relative);
                              Register._window.SetTag ("Haoie设置", "_SyvoniaSheZhi", logo);
                            break;
                        }
                        SetUpTag(Register.WebId, "_SyvoniaSheZhi");
                        Register.WebId = "_SyvoniaSheZhi";
                        Multifunctional_Frame.Visibility = System.Windows.Visibility.Visible;
                        Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/SetUp.xaml", UriKind.Relative);
                     break;
                    }
                case "WebAttribute_Bor":
                    {
                // Each command is paired with the current WebId, so it acts on the active tag.
                Register._window.HaoieOrder("WYSX", Register.WebId);
                        break;
                    }
                case "PrintWeb_Bor":
                    {
                Register._window.HaoieOrder("DYWY", Register.WebId);

                        break;
                    }
                case "PrintPreview_Bor":
                    {
                Register._window.HaoieOrder("DYYL", Register.WebId);
                        break;
                    }
                case "PrintSettings_Bor":
                    {
               Register._window.HaoieOrder("DYSZ", Register.WebId);
                        break;
                    }
                case "SaveWeb_Bor":
                    {
               Register._window.HaoieOrder("BCWY", Register.WebId);
                        break;}
                case "Feedback_Bor":
                    {
               // Opens a new tag at a fixed address.
               Register._window.TagAdd("http://bbs.forum.example/");
                        break;
                    }
                    
                    
                case "EngineClassification_Bor":
                    {
                        // Offset of the border's top-left corner within its window.
                        Point point = EngineClassification_Bor.TransformToAncestor(Window.GetWindow(EngineClassification_Bor)).Transform(new Point(0, 0));
                        Window main = Window.GetWindow(EngineClassification_Bor);
                        if (main.WindowState != WindowState.Maximized)
                        {
                            // When not maximized, window coordinates are added, and the search bar
                            // height drops the panel below the bar. For example, offset (200,30),
                            // Top 50, Left 100 and height 28 give Y 108 and X 300. The int casts
                            // truncate fractions.
                            EngineClassification.EngineClassificationShow((int)(point.Y + main.Top + SearchBar_Bor.Height), (int)(point.X + main.Left), EngineClassification_Img);

                        }
                        else { 
                            // When maximized, the window-relative offset alone is used.
                            EngineClassification.EngineClassificationShow((int)(point.Y + SearchBar_Bor.Height), (int)(point.X), EngineClassification_Img); }
                        break;
                    }
                
            }


             
        }
    }
}
