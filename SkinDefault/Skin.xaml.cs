/*
 * Swaps icon images when the pointer enters or leaves named images, switches which tab looks
 * selected, adds new tabs and lays out the tab strip. The hover handlers choose a file by the
 * sender's Name. On enter they load a file whose name ends in 2, and on leave the same base name
 * ending in 1. SetUpTag dims the tab given first and highlights the second, finding each tab's
 * images and text by a name prefix plus the tab id. TagAdd reads Register.conf.NewTag to decide
 * how a tab is created. TagZoom, run on every size change of TagSet_Grid, spaces the strip's
 * children evenly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using SkinDefault.Controls;


namespace SkinDefault
{
    public partial class Skin : UserControl
    {
        /// <summary>
        /// 改变皮肤的Image的SOURCE（MouseEnter时执行）
        /// </summary>
        internal void Image_MouseEnter(Object sender, MouseEventArgs e)
        {
            // The sender is taken as an Image and its Name alone selects the file, so an element
            // needs one of these exact names to get its own hover icon.
            Image img = sender as Image;
            switch (img.Name)
            {
                // Each event builds a new BitmapImage from a relative URI rather than reusing one,
                // so the file is looked up again on every hover.
                case "Esc_Img": img.Source = new BitmapImage(new Uri("Images/关闭2.png", UriKind.Relative)); break;
                case "Max_Img": img.Source = new BitmapImage(new Uri("Images/最大2.png", UriKind.Relative)); break;
                case "Mix_Img": img.Source = new BitmapImage(new Uri("Images/最小2.png", UriKind.Relative)); break;
                case "Skin_Img": img.Source = new BitmapImage(new Uri("Images/皮肤2.png", UriKind.Relative)); break;
                case "SetUp_Img": img.Source = new BitmapImage(new Uri("Images/设置2.png", UriKind.Relative)); break;
                case "WebBack_Img": img.Source = new BitmapImage(new Uri("Images/后退2.png", UriKind.Relative)); break;
                case "WebGoForward_Img": img.Source = new BitmapImage(new Uri("Images/前进2.png", UriKind.Relative)); break;
                case "Webundo_Img": img.Source = new BitmapImage(new Uri("Images/撤消2.png", UriKind.Relative)); break;
                case "History_Img": img.Source = new BitmapImage(new Uri("Images/下拉2.png", UriKind.Relative)); break;
                case "WebRenovate_Img": img.Source = new BitmapImage(new Uri("Images/刷新2.png", UriKind.Relative)); break;
                case "WebAccess_Img": img.Source = new BitmapImage(new Uri("Images/访问2.png", UriKind.Relative)); break;
                case "WebSearch_Img": img.Source = new BitmapImage(new Uri("Images/搜索2.png", UriKind.Relative)); break;
                case "Download_Img": img.Source = new BitmapImage(new Uri("Images/下载2.png", UriKind.Relative)); break;
                case "Favorite_Img": img.Source = new BitmapImage(new Uri("Images/收藏2.png", UriKind.Relative)); break;
                case "WebHome_Img": img.Source = new BitmapImage(new Uri("Images/主页2.png", UriKind.Relative)); break;
                case "TagAdd_Img": img.Source = new BitmapImage(new Uri("Images/标签加号2.png", UriKind.Relative)); break;
                // Search_Img and WebSearch_Img load the same file, so both show one icon.
                case "Search_Img": img.Source = new BitmapImage(new Uri("Images/搜索2.png", UriKind.Relative)); break;
                case "Head_Img": img.Source = new BitmapImage(new Uri("Images/LOGO2.png", UriKind.Relative)); break;
                case "JunctionCenter_Img": img.Source = new BitmapImage(new Uri("Images/中心站2.png", UriKind.Relative)); break;
                case "Expand_Img": img.Source = new BitmapImage(new Uri("Images/扩展2.png", UriKind.Relative)); break;
                // Any name not listed, including an empty one, lands here, so every other Image
                // wired to this handler shows this one shared image.
                default: img.Source = new BitmapImage(new Uri("Images/标签关闭2.png", UriKind.Relative)); break;
            }
        }

        /// <summary>
        /// 改变皮肤的Image的SOURCE（MouseLeave时执行）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Image_MouseLeave(Object sender, MouseEventArgs e)
        {
            // Mirrors Image_MouseEnter case for case; a name added to one switch must be added to
            // the other, or that icon will not return to its resting file after hover.
            Image img = sender as Image;
            switch (img.Name)
            {
                case "Esc_Img": img.Source = new BitmapImage(new Uri("Images/关闭1.png", UriKind.Relative)); break;
                case "Max_Img": img.Source = new BitmapImage(new Uri("Images/最大1.png", UriKind.Relative)); break;
                case "Mix_Img": img.Source = new BitmapImage(new Uri("Images/最小1.png", UriKind.Relative)); break;
                case "Skin_Img": img.Source = new BitmapImage(new Uri("Images/皮肤1.png", UriKind.Relative)); break;
                case "SetUp_Img": img.Source = new BitmapImage(new Uri("Images/设置1.png", UriKind.Relative)); break;
                case "WebBack_Img": img.Source = new BitmapImage(new Uri("Images/后退1.png", UriKind.Relative)); break;
                case "WebGoForward_Img": img.Source = new BitmapImage(new Uri("Images/前进1.png", UriKind.Relative)); break;
                case "Webundo_Img": img.Source = new BitmapImage(new Uri("Images/撤消1.png", UriKind.Relative)); break;
                case "History_Img": img.Source = new BitmapImage(new Uri("Images/下拉1.png", UriKind.Relative)); break;
                case "WebRenovate_Img": img.Source = new BitmapImage(new Uri("Images/刷新1.png", UriKind.Relative)); break;
                case "WebAccess_Img": img.Source = new BitmapImage(new Uri("Images/访问1.png", UriKind.Relative)); break;
                case "WebSearch_Img": img.Source = new BitmapImage(new Uri("Images/搜索1.png", UriKind.Relative)); break;
                case "Download_Img": img.Source = new BitmapImage(new Uri("Images/下载1.png", UriKind.Relative)); break;
                case "Favorite_Img": img.Source = new BitmapImage(new Uri("Images/收藏1.png", UriKind.Relative)); break;
                case "WebHome_Img": img.Source = new BitmapImage(new Uri("Images/主页1.png", UriKind.Relative)); break;
                case "TagAdd_Img": img.Source = new BitmapImage(new Uri("Images/标签加号1.png", UriKind.Relative)); break;
                case "Search_Img": img.Source = new BitmapImage(new Uri("Images/搜索1.png", UriKind.Relative)); break;
                case "Head_Img": img.Source = new BitmapImage(new Uri("Images/LOGO1.png", UriKind.Relative)); break;
                case "JunctionCenter_Img": img.Source = new BitmapImage(new Uri("Images/中心站1.png", UriKind.Relative)); break;
                case "Expand_Img": img.Source = new BitmapImage(new Uri("Images/扩展1.png", UriKind.Relative)); break;
                // The fallback pairs with the one in Image_MouseEnter, so unlisted images toggle
                // between the same two files.
                default: img.Source = new BitmapImage(new Uri("Images/标签关闭1.png", UriKind.Relative)); break;
            }
        }

        /// <summary>
        /// 设置标签的状态
        /// </summary>
        /// <param name="TagId1"></param>
        /// <param name="TagId2"></param>
        internal void SetUpTag(string TagId1, string TagId2)
        {

            // The outgoing tab is found by prefix plus id; if no such image exists, the dimming is
            // skipped but the method still goes on to CollapsedTag and the second tab.
            if (FindName("TagLeft_Img" + TagId1) is Image TagLeft_Img1)
            {
                Image TagCentre_Img1 = FindName("TagCentre_Img" + TagId1) as Image;
                Image TagRight_Img1 = FindName("TagRight_Img" + TagId1) as Image;
                TextBlock Tag_Text1 = FindName("Tag_Text" + TagId1) as TextBlock;
              // Opacity 0.7 marks an inactive tab and 1 an active one; likewise the image set
              // numbered 2 gives the inactive look and set 1 the active look.
              Tag_Text1.Opacity = 0.7;
                //匹配图片
                TagLeft_Img1.Source = new BitmapImage(new Uri("Images/标签2-1.png", UriKind.Relative));
                TagCentre_Img1.Source = new BitmapImage(new Uri("Images/标签2-2.png", UriKind.Relative));
                TagRight_Img1.Source = new BitmapImage(new Uri("Images/标签2-3.png", UriKind.Relative));
            }
            // CollapsedTag for the outgoing id runs whether or not its images were found, and
            // before the incoming tab is styled.
            Register._window.CollapsedTag(TagId1);

            // Names are built the same way as for the first tab, e.g. TagId2 "_PifuSheZzhi" looks
            // up TagLeft_Img_PifuSheZzhi and Tag_Text_PifuSheZzhi.
            Image TagLeft_Img2 = FindName("TagLeft_Img" + TagId2) as Image;
            Image TagCentre_Img2 = FindName("TagCentre_Img" + TagId2) as Image;
            Image TagRight_Img2 = FindName("TagRight_Img" + TagId2) as Image;
            TextBlock Tag_Text2 = FindName("Tag_Text" + TagId2) as TextBlock;

            // The theme-settings tab is recognised by its fixed id and gets a page loaded into
            // Multifunctional_Frame instead of the web controls.
            if (TagId2 == "_PifuSheZzhi") //判断为主题设置
            {
                Tag_Text2.Opacity = 1;
                //匹配图片
                TagLeft_Img2.Source = new BitmapImage(new Uri("Images/标签1-1.png", UriKind.Relative));
                TagCentre_Img2.Source = new BitmapImage(new Uri("Images/标签1-2.png", UriKind.Relative));
                TagRight_Img2.Source = new BitmapImage(new Uri("Images/标签1-3.png", UriKind.Relative));

                //激活多功能窗口
                Multifunctional_Frame.Visibility = Visibility.Visible;
                // The component URI loads SkinSet.xaml from the SkinDefault assembly into the
                // frame.
                Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/SkinSet.xaml", UriKind.Relative);

            }
            else if (Tag_Text2 != null) //判断为普通WEB
            {
                // For an ordinary web tab the same active images are applied as for the settings
                // tab, but the frame is hidden instead of shown.
                Tag_Text2.Opacity = 1;
                TagLeft_Img2.Source = new BitmapImage(new Uri("Images/标签1-1.png", UriKind.Relative));
                TagCentre_Img2.Source = new BitmapImage(new Uri("Images/标签1-2.png", UriKind.Relative));
                TagRight_Img2.Source = new BitmapImage(new Uri("Images/标签1-3.png", UriKind.Relative));
                Multifunctional_Frame.Visibility = Visibility.Hidden;
                // The address comes from the Uid of the tab's text block and the icon from an
                // Image named WebLogo plus the id, so a web tab must have both registered under
                // those names.
                URL_Text.Text = (FindName("Tag_Text" + TagId2) as TextBlock).Uid;
                URLLogo.Source = (FindName("WebLogo" + TagId2) as Image).Source;
            }
        }

      
        /// <summary>
        /// 对组件进行大小缩放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TagSet_Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The whole tab layout is recomputed on each size change of the strip.
            TagZoom();
        }

        /// <summary>
        /// 标签添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TagAdd(object sender, MouseButtonEventArgs e)
        {

            // NewTag is cast to int: 1 opens a tab on Register._window.con.Home, 2 opens a blank
            // tab showing a card page, and any other value adds nothing.
            switch ((int)Register.conf.NewTag)
            {
                case 1:
                    Register._window.TagAdd(Register._window.con.Home);
                    break;
                case 2:
                    //添加数据
                    Image logo = new Image();
                    // Each new tab gets its own Image object holding the default web logo, used
                    // both for registration and for display.
                    logo.Source = new BitmapImage(new Uri("Images/WebLogo.png", UriKind.Relative));
                    // The suffix is the current time in ticks, so no two tabs share it.
                    string TagId = "_jiugongge_" + DateTime.Now.Ticks;
                    // The tab is registered under its unique id with a fixed title before the
                    // current tab is collapsed and before SetTag shows it.
                    Register.RegAddTag(TagId, "新建标签", logo);

                    // The tab whose id is held in Register.WebId is collapsed so that only the new
                    // tab appears active.
                    Register._window.CollapsedTag(Register.WebId);

                    //激活中继页面
                    Multifunctional_Frame.Visibility = Visibility.Visible;
                    // The frame is made visible before its source is set, so the card page
                    // replaces whatever web content was showing.
                    Multifunctional_Frame.Source = new Uri("/SkinDefault;component/Pages/RecommendedCard.xaml", UriKind.Relative);

                    //触发显示标签
                    Register._window.SetTag("新建标签", TagId, logo);
                    // After SetTag the new tab is displayed with the same title and logo object it
                    // was registered with.
                    break;
            }
        }

        /// <summary>
        /// 根据TagSet的大小自适应修改其配置，让其看起来完整且美观
        /// </summary>
        public void TagZoom()
        {

            //捕获异常
            try
            {
                //计算最大宽度
                double tabShare = (TagSet_Grid.ActualWidth - 17) / (TagSet_Grid.Children.Count - 2);
                // Worked example: a width of 817 with 7 children gives (817 - 17) / 5 = 160, so
                // each tab is 160 wide; with 6 children the share is 200, but tabWidth stays 160,
                // so tabs never grow past that cap.
                double tabWidth = 160;
                //不足160时按实际宽度计算
                if (tabShare < 160)
                {
                    // Below the cap the width is rounded to a whole number, so 99.6 becomes 100;
                    // -Infinity (width below 17 with two children) stays as it is.
                    tabWidth = Math.Round(tabShare);
                }
             
                // A zero or negative width, including the -Infinity case, leaves every child where
                // it was instead of stacking them at margin zero.
                if (tabWidth <= 0)
                {
                    return;
                }

                // The last child is never moved. Each Border sits at tabWidth * i and each Image 5
                // further right. With width 100, index 3 gives 300 and 305.
                for (int i = 0; i < TagSet_Grid.Children.Count - 1; i++)
                {
                    //大小缩放Border框框
                    if (TagSet_Grid.Children[i] is Border)
                    {
                        (TagSet_Grid.Children[i] as Border).Margin = new Thickness(tabWidth * i, 0, 0, 0);
                        (TagSet_Grid.Children[i] as Border).Width = tabWidth;

                    }
                    //大小缩放Image框框
                    else if (TagSet_Grid.Children[i] is Image)
                    {
                        (TagSet_Grid.Children[i] as Image).Margin = new Thickness(tabWidth * i + 5, 0, 0, 0);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception while sizing is shown in a message box rather than escaping the
                // SizeChanged handler.
                MessageBox.Show(ex.Message);
            }
        }

      

    }
}
