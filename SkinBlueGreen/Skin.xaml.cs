/*
 * Builds the tag bar and toolbar behaviour of the Skin user control: toolbar images return to
 * their normal picture when the mouse leaves, one tag at a time is drawn as focused, new tags are
 * added, and all tags are re-spread whenever the bar resizes. Each tag is a set of named elements
 * whose names are a fixed prefix plus the tag id, found with FindName. The methods share
 * Register._window, Register.conf, Multifunctional_Frame and TagSet_Grid. A focus change runs
 * SetUpTag with the old and new ids, and TagZoom lays out the tags again after each size change.
 */
using SkinBlueGreen.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Data.Sql;
using System.Data.SqlClient;


namespace SkinBlueGreen
{
    /// <summary>
    /// Interaction logic for Skin.xaml
    /// </summary>
    public partial class Skin : UserControl
    {
       /// <summary>
       /// Sets the hovered image back to its normal picture, chosen by the element's Name. The
       /// sender is cast with as and its Name is read directly, so the handler expects an Image.
       /// </summary>
       internal void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            Image img = sender as Image;
            // The string switch is exact and case-sensitive, so a case only matches if its text
            // equals the Name set in XAML.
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
                // Search_Img and WebSearch_Img load the same picture file.
                case "Search_Img": img.Source = new BitmapImage(new Uri("Images/搜索1.png", UriKind.Relative)); break;
                case "Head_Img": img.Source = new BitmapImage(new Uri("Images/LOGO1.png", UriKind.Relative)); break;
                case "JunctionCenter_Img": img.Source = new BitmapImage(new Uri("Images/中心站1.png", UriKind.Relative)); break;
                case "Expand_Img": img.Source = new BitmapImage(new Uri("Images/扩展1.png", UriKind.Relative)); break;
                // Any name not listed, such as an image inside a tag, falls to the default
                // picture.
                default: img.Source = new BitmapImage(new Uri("Images/标签关闭1.png", UriKind.Relative)); break;

            }
        }

        /// <summary>
        /// 设置标签焦点
        /// </summary>
        /// <param name="TagId1">前一个标签Id</param>
        /// <param name="TagId2">后一个标签Id</param>
        internal void SetUpTag(string TagId1, string TagId2)
        {
            //让焦点在先记录的标签上消失            
            Image Tag1_Left_Img = this.FindName("TagLeft_Img" + TagId1) as Image;
            // Names are the prefix plus the id, so the id "_abc" looks up "TagLeft_Img_abc". The
            // old tag is dimmed only if its left image exists, and inside this block its other
            // three parts are assumed to exist too.
            if (Tag1_Left_Img != null)
            {
                Image Tag1_Centre_Img = this.FindName("TagCentre_Img" + TagId1) as Image;
                Image Tag1_Right_Img = this.FindName("TagRight_Img" + TagId1) as Image;
                TextBlock Tag1_Text = this.FindName("Tag_Text" + TagId1) as TextBlock;
                //让焦点在先记录的标签上消失
                Tag1_Text.Opacity = 0.7;
                // Unfocused tags use the 2-1/2-2/2-3 pictures, and focused tags use 1-1/1-2/1-3.
                Tag1_Left_Img.Source = new BitmapImage(new Uri("Images/标签2-1.png", UriKind.Relative));
                Tag1_Centre_Img.Source = new BitmapImage(new Uri("Images/标签2-2.png", UriKind.Relative));
                Tag1_Right_Img.Source = new BitmapImage(new Uri("Images/标签2-3.png", UriKind.Relative));
            }
            
                //当前操作的标签,Img集合,Image换成有焦点的图片
            Register._window.CollapsedTag(TagId1);
            // CollapsedTag has already run for the old id even when its images were not found.
            // From here on the new tag's four parts are looked up.
            Image Tag_Left_Img = this.FindName("TagLeft_Img" + TagId2) as Image;
            Image Tag_Centre_Img = this.FindName("TagCentre_Img" + TagId2) as Image;
            Image Tag_Right_Img = this.FindName("TagRight_Img" + TagId2) as Image;
            TextBlock Tag_Text = this.FindName("Tag_Text" + TagId2) as TextBlock;
            // The id "_PifuSheZzhi" is a special tag that shows the SkinSet page in the frame
            // rather than a web page, and its parts are used without a null check.
            if (TagId2 == "_PifuSheZzhi")
            {
                Tag_Text.Opacity = 1;
                Tag_Left_Img.Source = new BitmapImage(new Uri("Images/标签1-1.png", UriKind.Relative));
                Tag_Centre_Img.Source = new BitmapImage(new Uri("Images/标签1-2.png", UriKind.Relative));
                Tag_Right_Img.Source = new BitmapImage(new Uri("Images/标签1-3.png", UriKind.Relative));
                Multifunctional_Frame.Visibility = Visibility.Visible;

                Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/SkinSet.xaml", UriKind.Relative);
            }
            else
            {
                //显示焦点
                if (Tag_Text != null)
                {
                    Tag_Text.Opacity = 1;
                    Tag_Left_Img.Source = new BitmapImage(new Uri("Images/标签1-1.png", UriKind.Relative));
                    Tag_Centre_Img.Source = new BitmapImage(new Uri("Images/标签1-2.png", UriKind.Relative));
                    Tag_Right_Img.Source = new BitmapImage(new Uri("Images/标签1-3.png", UriKind.Relative));
                    // Ordinary tags hide the frame. The address text then takes the Uid stored on
                    // the tag's TextBlock.
                    Multifunctional_Frame.Visibility = Visibility.Collapsed;
                    URL_Text.Text = (this.FindName("Tag_Text" + TagId2) as TextBlock).Uid;
                    // The tag's WebLogo image source is shared with URLLogo, not reloaded.
                    URLLogo.Source = (this.FindName("WebLogo" + TagId2) as Image).Source;
                    
                }
               
            }
        }


        /// <summary>
        /// 标签栏大小改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TagSet_Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Any size change of the tag bar recomputes every tag's width and offset.
            TagZoom();
        }
        /// <summary>
        /// 标签添加事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TagAdd(object sender, MouseButtonEventArgs e)
        {
            // The NewTag setting, cast to int, picks the action. 1 opens the window's con.Home in
            // a new tag, 2 makes a blank tag showing the card page, and other values do nothing.
            switch ((int)Register.conf.NewTag)
            {
                case 1:Register._window.TagAdd(Register._window.con.Home);
                    break;
                case 2:

                    // The logo is built before the id so the same Image can go to both RegAddTag
                    // and SetTag.
                    Image webLogo = new Image();
                    webLogo.Source = new BitmapImage(new Uri("Images/WebLogo.png", UriKind.Relative));
                    // The id suffix is the current time in ticks, read once for both calls.
                    string tagId = "_jiugongge_" + DateTime.Now.Ticks;
                    // The tag is registered with Register first. Then the tag in Register.WebId is
                    // collapsed, the frame shows the card page, and SetTag focuses the new tag.
                    Register.RegAddTag(tagId, "新建标签", webLogo);

            Register._window.CollapsedTag(Register.WebId);
            Multifunctional_Frame.Visibility = Visibility.Visible;
            Multifunctional_Frame.Source = new Uri("/SkinBlueGreen;component/Pages/RecommendedCard.xaml", UriKind.Relative);
            //需要先让原批次标签焦点消失            
            Register._window.SetTag("新建标签", tagId, webLogo);

        
                    // This break closes case 2, and all the statements above it belong to that
                    // case.
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 标签栏大小调整 
        /// </summary>
        public void TagZoom()
        {
            // Any layout error is shown in a message box rather than thrown to the caller.
            try
            {
                // The width minus 17 is split among all children but two. For example, a width of
                // 817 with 10 children gives (817-17)/8 = 100.
                double tabShare = (TagSet_Grid.ActualWidth - 17) / (TagSet_Grid.Children.Count - 2); //标签栏Grid宽度除以标签数量 即每个标签的宽大小
                // 160 is the cap: a share of 160 or more, for example 300, leaves every tag at
                // 160.
                double TagWidth = 160;//设置标签的最大宽度为160  
                //标签栏最小尺寸宽214除以7(还有两个标签图片本身尺寸2个30=60)就可以显示7个16=112 +轻搜词栏的Width=37 +左右侧本身图片的尺寸 30  (最下值=179)
                if (tabShare < 160)
                {
                    // Rounds the share to whole pixels. Math.Round rounds halves to even, so 150.5
                    // gives 150; a width below 17 with 2 children gives -Infinity, which the check
                    // below skips.
                    TagWidth = Math.Round(tabShare);//调整标签栏Grid除以标签数量 即每个标签的宽从大大小为160变为实际大小                    
                   
                }

                //此时如果标签栏大小宽度为0（即在启动页面），此时除完得到的标签宽大小为负数，然后进入循环会出现当前图片完全显示不出来 

                if (TagWidth > 0)//当标签宽度大于0时 才会进入循环 因Margin设置负值会报错
                {

                    //循环是为了把已经存在在标签栏上的标签调整为相同的大小因为是全平分标签栏的，所以每个标签按次序依次累加Margin(纵向排列)
                    for (int TheChange = 0; TheChange < TagSet_Grid.Children.Count - 1; TheChange++)
                    {
                        // The loop stops before the last child, which is never moved. With
                        // TagWidth 100, a Border at index 3 gets a left margin of 300 and a width
                        // of 100.
                        UIElement ChangeBorder = TagSet_Grid.Children[TheChange];
                        if (ChangeBorder is Border)//如果为页签
                        {
                            (ChangeBorder as Border).Margin = new Thickness((TagWidth * TheChange), 0, 0, 0);
                            (ChangeBorder as Border).Width = TagWidth;
                        }
                        else
                        {
                            // This reads the same child again. An Image gets 5 extra pixels of
                            // offset, so at index 4 with TagWidth 100 its left margin is 405,
                            // while other element types are left alone.
                            UIElement ChangeImage = TagSet_Grid.Children[TheChange];
                            if (ChangeImage is Image)//如果为搜索图标
                            {
                                (ChangeImage as Image).Margin = new Thickness((TagWidth * TheChange + 5), 0, 0, 0);
                            }
                        }
                    }
                }

            }
            catch (Exception Ex)
            { MessageBox.Show(Ex.Message); }


        }
    }
    
}
