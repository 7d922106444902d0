namespace SkinBlueGreen.Pages
{
    using System;
    using System.IO;
    using System.Web;
    using System.Windows.Controls;
    using System.Windows.Input;
    using CommonExpander;
    using LocalConfig;
    using SkinBlueGreen;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows;
    using System.Windows.Navigation;
    using Microsoft.CSharp.RuntimeBinder;
    using System.Runtime.CompilerServices;
    
   public partial class SetUp : Page
   {
       #region 窗体变量

       /// <summary>
       /// 当前设置选项TextBlock是否已经加载
       /// </summary>
       Boolean IsLoadSetUpTB;

       /// <summary>
       /// 是否允许执行Text改变事件
       /// </summary>
       Boolean IsExecutionTextBoxTextChanged;

       #endregion

       #region 设置页加载

       /// <summary>
       /// 加载设置页
       /// </summary>
       private void SetUp_Page_Loaded(object sender, RoutedEventArgs e)
       {
           // The underline is sized to the "Setup" title only the first time. After that its width
           // is driven by the title hover and click animations.
           if (!IsLoadSetUpTB)
           {   

               TitleStyle_Bor.Width = SetUp_TB.ActualWidth;
               IsLoadSetUpTB  = true;
           }
       }

       #endregion

       #region 标题鼠标事件

       /// <summary>
       /// 设置标题获得鼠标事件
       /// </summary>
       private void TB_MouserEnter(object sender, MouseEventArgs e)
       {
           (new Animation()).CapacityAnimation((TextBlock)sender, TitleStyle_Bor, "Width");
       }
       /// <summary>
       /// 设置标题失去鼠标事件
       /// </summary>
       private void TB_MouserLeave(object sender, MouseEventArgs e)
       {
           ((TextBlock)sender).Opacity = 1;
           (new Animation()).CapacityAnimation(SetUp_TB, TitleStyle_Bor, "Width");
       }

       /// <summary>
       /// 鼠标左键抬起事件
       /// </summary>
       private void TB_ButtonUP(object sender, MouseButtonEventArgs e)
       {
           (new Animation()).CapacityAnimation(sender as TextBlock, TitleStyle_Bor, "Width");
           // This matches on the visible title text, so any change to the text in the markup
           // silently stops that title from working. "Help" scrolls to the top, just like "Setup".
           switch (((TextBlock)sender).Text)
           {
               case "Setup":
                   SetUp_SV.ScrollToVerticalOffset(0);
                   break;

               case "Skin":
                   // A new page instance is created on every navigation.
                   NavigationService.Navigate(new SkinBlueGreen.Pages.Skin());
                   break;

               case "Help":
                   SetUp_SV.ScrollToVerticalOffset(0);
                   break;

               case "Beautify":
                   NavigationService.Navigate(new SkinBlueGreen.Pages.Beautify());
                   break;
           } 
       }

       #endregion

       #region 设置窗体

       /// <summary>
       /// 设置窗体鼠标左键事件
       /// 
       /// 执行窗体函数
       /// </summary>
       private void Bor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
       {
           // Each border is matched by its Name. These offsets (0, 200, 465, 800) must stay in
           // step with the section layout and with the exact values tested in SetUp_SV_MouseWheel.
           switch (((Border)sender).Name)
           {
               case "BasisSetUp_Bor":
                   SetUp_SV.ScrollToVerticalOffset(0);
                   break;

               case "TagSetUp_Bor":
                   SetUp_SV.ScrollToVerticalOffset(200);
                   break;

               case "SeniorSetUp_Bor":
                   SetUp_SV.ScrollToVerticalOffset(465);
                   break;

               case "SpecialEfficiency_Bor":
                   SetUp_SV.ScrollToVerticalOffset(800);
                   break;
           }
       }

       /// <summary>
       /// 设置窗体滚动条滑动事件
       /// </summary>
       private void SetUp_SV_MouseWheel(object sender, MouseWheelEventArgs e)
       {
           // These are exact comparisons against the offsets used for jumping. Any other offset,
           // including every point between sections, highlights the last section.
           if (SetUp_SV.VerticalOffset == 0)
           {
               
               // #D5F4FF marks the current section and #F2F7F9 is the normal background. Exactly
               // one border is highlighted in each branch.
               BasisSetUp_Bor.Background = (Brush)new BrushConverter().ConvertFromString("#D5F4FF");
               TagSetUp_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
               SeniorSetUp_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
               SpecialEfficiency_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
           }
           else if (SetUp_SV.VerticalOffset == 200)
           {
               BasisSetUp_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
               TagSetUp_Bor.Background = (Brush)new BrushConverter().ConvertFromString("#D5F4FF");
               SeniorSetUp_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
               SpecialEfficiency_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
           }
           else if (SetUp_SV.VerticalOffset == 465)
           {
               BasisSetUp_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
               TagSetUp_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
               SeniorSetUp_Bor.Background = (Brush)new BrushConverter().ConvertFromString("#D5F4FF");
               SpecialEfficiency_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
           }
           else
           {
               BasisSetUp_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
               TagSetUp_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
               SeniorSetUp_Bor.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F2F7F9"));
               SpecialEfficiency_Bor.Background = (Brush)new BrushConverter().ConvertFromString("#D5F4FF");
           }
       }

       #endregion

       #region 浏览器启动默认状态

       /// <summary>
       /// 绑定浏览器启动状态
       /// </summary>
       private void LoadSyvoniaStartUp()
       {
           Int32 IntSyvoniaStartupParameter = new SetupFeatures().SyvoniaStartupParameter;
           // Only 1–4 are known. Any other stored value leaves every startup option unchecked.
           switch (IntSyvoniaStartupParameter)
           {
               case 1:
                   SyvoniaStartup_1.IsChecked = true;
                   break;
               case 2:
                   SyvoniaStartup_2.IsChecked = true;
                   break;
               case 3:
                   SyvoniaStartup_3.IsChecked = true;
                   break;
               case 4:
                   SyvoniaStartup_4.IsChecked = true;
                   break;
           }
       }

       /// <summary>
       /// 设置浏览器启动参数值
       /// </summary>
       private void RadioButton_Click(object sender, RoutedEventArgs e)
       {
           // Buttons are matched by reference. The numbers 1–4 written here must match the cases
           // in LoadSyvoniaStartUp.
           if (sender == SyvoniaStartup_1)
           {
               new SetupFeatures().SyvoniaStartupParameter = 1;
           }
           else if (sender == SyvoniaStartup_2)
           {
               new SetupFeatures().SyvoniaStartupParameter = 2;
           }
           else if (sender == SyvoniaStartup_3)
           {
               new SetupFeatures().SyvoniaStartupParameter = 3;
           }
           else if (sender == SyvoniaStartup_4)
           {
               new SetupFeatures().SyvoniaStartupParameter = 4;
           }
       }

       #endregion

       #region 默认下载管理器

       /// <summary>
       /// 绑定默认下载管理器
       /// </summary>
       private void LoadDownloadManager()
       {
           Int32 IntDefaultDownloaderParameter = new SetupFeatures().DefaultDownloaderParameter;
           // The stored number is used directly as the list index. For example, 0 selects the
           // first entry.
           DownloadManager.SelectedIndex = IntDefaultDownloaderParameter;
       }

       /// <summary>
       /// 设置默认下载管理器
       /// </summary>
       private void DownloadManager_SelectionChanged(object sender, SelectionChangedEventArgs e)
       {
           // One handler serves five ComboBoxes. The case labels must match the control names
           // exactly, spelling included (NawTagPosition, WindowEffectTyep). Any other name is
           // ignored.
           switch (((ComboBox)sender).Name)
           {
               case "DownloadManager":
                   new SetupFeatures().DefaultDownloaderParameter = ((ComboBox)sender).SelectedIndex;
                   break;

               case "NawTagPosition":
                   new SetupFeatures().AddTagPositionParameter = ((ComboBox)sender).SelectedIndex;
                   break;

               case "EscTagSwitchingTag":
                   new SetupFeatures().EscTagSwitchingTagParameter = ((ComboBox)sender).SelectedIndex;
                   break;

               case "WindowEffectTyep":
                   new SetupFeatures().WindowEffectTyep = ((ComboBox)sender).SelectedIndex;
                   break;

               case "ButtonEffectTyep":
                   new SetupFeatures().ButtonEffectTyep = ((ComboBox)sender).SelectedIndex;
                   break;
           }
       }

       #endregion

       #region 默认下载存放路径

       /// <summary>
       /// 绑定默认下载存放路径
       /// </summary>
       private void LoadDownloadSaveAddress()
       {
           // The flag stays off while the stored path is written into the box. That way
           // DownloadSaveAddress_TextChanged does not validate the value or save it back. Both
           // assignments must stay around the Text write.
           IsExecutionTextBoxTextChanged = false;
           DownloadSaveAddress.Text = new SetupFeatures().DefaultDownloadSaveAddressParameter;
           IsExecutionTextBoxTextChanged = true;
       }

       /// <summary>
       /// 设置默认下载存放路径
       /// </summary>
       private void DownloadSaveAddress_TextChanged(object sender, TextChangedEventArgs e)
       {
           // This is false only during LoadDownloadSaveAddress. Edits typed by the user are
           // validated and saved on every keystroke.
           if (IsExecutionTextBoxTextChanged)
           {
               try
               {
                   if (DownloadSaveAddress.Text.Length > 0)
                   {
                       try
                       {
                           // Only the constructor's validation matters here; the result is thrown
                           // away. Malformed or incomplete paths make it throw, but a well-formed
                           // path to a folder that does not exist still passes.
                           String tempPath = new DirectoryInfo(DownloadSaveAddress.Text).FullName;
                       }
                       catch
                       {
                           // Caught by the outer catch below, so a malformed path is never saved
                           // and its message goes to Null.Tips.
                           throw new Exception("输入不可为不规范或残缺的储存路径");
                       }

                       try
                       {
                           // The colour is set before the save. If the save throws, the text turns
                           // red, and that exception is swallowed here without reaching Null.Tips.
                           DownloadSaveAddress.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#265289"));
                           new SetupFeatures().DefaultDownloadSaveAddressParameter = DownloadSaveAddress.Text;
                       }
                       catch
                       {
                           DownloadSaveAddress.Foreground = Brushes.Red;
                       }


                   }
                   else
                   {
                       // An empty box is never saved, so the stored path stays at its last valid
                       // value.
                       throw new Exception("路径不可为空");
                   }
               }
               catch (Exception ex)
               {
                   Null.Tips(null, ex.Message, "DownloadSaveAddressTextChangedTip");
               }
           }
       }

       /// <summary>
       /// 双击全选事件
       /// </summary>
       private void DownloadSaveAddress_MouseDoubleClick(object sender, MouseButtonEventArgs e)
       {
           DownloadSaveAddress.SelectAll();
       }

       /// <summary>
       /// 修改默认下载存放路径
       /// </summary>
       private void DownloadSaveAddress_Bor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
       {
           String tempAddress =  (new RepairAddress()).SelectPath();
           // An empty result leaves the stored path untouched.
           if (tempAddress.Length != 0)
           {
               new SetupFeatures().DefaultDownloadSaveAddressParameter = tempAddress;
               // The path is already saved just above. Reloading through LoadDownloadSaveAddress
               // updates the box without the TextChanged handler saving it a second time.
               LoadDownloadSaveAddress();
           }
       }

       /// <summary>
       /// 是否允许下载时提示存放路径
       /// </summary>
       private void IsDownloadPromptSaveAddres()
       {
           DownloadPromptSaveAddres.IsChecked = new SetupFeatures().DownloadPromptSaveAddresParameter;

       }

       /// <summary>
       /// 是否允许下载时在新窗口打开存放路径
       /// </summary>
       private void IsPositionADownloadSaveAddress()
       {
           PositionADownloadSaveAddress.IsChecked = new SetupFeatures().PositionADownloadSaveAddressParameter;
       }

       /// <summary>
       /// 设置复选框对应的选项
       /// </summary>
       private void CheckBox_Click(object sender, RoutedEventArgs e)
       {
           switch (((CheckBox)sender).Name)
           {
               case "SyvoniaStartupIE":
                   // The cast needs IsChecked to be non-null, so none of these boxes may be
                   // three-state. Each case label must match a CheckBox name exactly.
                   new SetupFeatures().SyvoniaStartupIE = (Boolean)((CheckBox)sender).IsChecked;
                   break;

               case "DownloadPromptSaveAddres":
                   new SetupFeatures().DownloadPromptSaveAddresParameter = (Boolean)((CheckBox)sender).IsChecked;
                   break;

               case "PositionADownloadSaveAddress":
                   new SetupFeatures().PositionADownloadSaveAddressParameter = (Boolean)((CheckBox)sender).IsChecked;
                   break;

               case "PositionFavoritesURL":
                   new SetupFeatures().PositionFavoritesURLParameter = (Boolean)((CheckBox)sender).IsChecked;
                   break;

               case "TagLeftDoubleClick":
                   new SetupFeatures().TagLeftDoubleClickParameter = (Boolean)((CheckBox)sender).IsChecked;
                   break;

               case "TagClickRight":
                   new SetupFeatures().TagClickRightParameter = (Boolean)((CheckBox)sender).IsChecked;
                   break;

               case "EscSyvoniaPluralityTag":
                   new SetupFeatures().EscSyvoniaPluralityTagParameter = (Boolean)((CheckBox)sender).IsChecked;
                   break;

               case "WindowEffect":
                   new SetupFeatures().WindowEffect = (Boolean)((CheckBox)sender).IsChecked;
                   break;

               case "ButtonEffect":
                   new SetupFeatures().ButtonEffect = (Boolean)((CheckBox)sender).IsChecked;
                   break;

           }

       }

       #endregion

       #region 新标签属性设置

       /// <summary>
       /// 绑定新标签位置
       /// </summary>
       private void LoadAddTagPosition()
       {
           // The stored number is used directly as the list index.
           NawTagPosition.SelectedIndex = new SetupFeatures().AddTagPositionParameter;
       }

       /// <summary>
       /// 绑定地址栏新建标签
       /// </summary>
       private void LoadAddressBarNewTag()
       {
           Int32 IntSyvoniaStartupParameter = new SetupFeatures().AddressBarNewTagParameter;
           // Only 2 selects True. Every other stored value, 0 included, falls back to False.
           if (IntSyvoniaStartupParameter == 2)
           {
               AddressBarNewTag_True.IsChecked = true;
           }
           else
           {
               AddressBarNewTag_False.IsChecked = true;
           }
       }

       /// <summary>
       /// 绑定新建标签
       /// </summary>
       private void LoadNewTag()
       {
           Int32 IntSyvoniaStartupParameter = new SetupFeatures().NewTagParameter;
           // Only 1 selects NewTag_1. Any other value selects NewTag_2.
           if (IntSyvoniaStartupParameter == 1)
           {
               NewTag_1.IsChecked = true;
           }
           else
           {
               NewTag_2.IsChecked = true;
           }
       }

       /// <summary>
       /// 绑定收藏夹网址定位
       /// </summary>
       private void LoadPositionFavoritesURL()
       {
           PositionFavoritesURL.IsChecked = new SetupFeatures().PositionFavoritesURLParameter;
       }

       /// <summary>
       /// 绑定新连接打开位置
       /// </summary>
       private void LoadPositionNewConnect()
       {
           Int32 IntSyvoniaStartupParameter = new SetupFeatures().PositionNewConnectParameter;
           // Only 2 selects True. Every other stored value falls back to False.
           if (IntSyvoniaStartupParameter == 2)
           {
               PositionNewConnect_True.IsChecked = true;
           }
           else
           {
               PositionNewConnect_False.IsChecked = true;
           }
       }

       #endregion

       #region 标签页属性设置

       /// <summary>
       /// 绑定主页按钮隐藏
       /// </summary>
       private void LoadHomeButton()
       {
           Int32 IntSyvoniaStartupParameter = new SetupFeatures().HomeButtonParameter;
           // Only 1 selects True. Every other stored value falls back to False.
           if (IntSyvoniaStartupParameter == 1)
           {
               HomeButton_True.IsChecked = true;
           }
           else
           {
               HomeButton_False.IsChecked = true;
           }
       }

       /// <summary>
       /// 绑定Esc切换标签
       /// </summary>
       private void LoadEscTagSwitchingTag()
       {
           // The stored number is used directly as the list index. It is written back from
           // DownloadManager_SelectionChanged under the name EscTagSwitchingTag.
           EscTagSwitchingTag.SelectedIndex = new SetupFeatures().EscTagSwitchingTagParameter;
       }

       /// <summary>
       /// 绑定双击关闭标签
       /// </summary>
       private void LoadTagLeftDoubleClick()
       {
           TagLeftDoubleClick.IsChecked = new SetupFeatures().TagLeftDoubleClickParameter;
       }

       /// <summary>
       /// 绑定右击关闭标签
       /// </summary>
       private void LoadTagClickRight()
       {
           TagClickRight.IsChecked = new SetupFeatures().TagClickRightParameter;
       }

       /// <summary>
       /// 绑定Esc关闭浏览器的多标签功能
       /// </summary>
       private void LoadEscSyvoniaPluralityTag()
       {
           EscSyvoniaPluralityTag.IsChecked = new SetupFeatures().EscSyvoniaPluralityTagParameter;
       }

       #endregion

       #region 窗体属性设置

       /// <summary>
       /// 绑定浏览器内核模式参数
       /// </summary>
       private void LoadSyvoniaKernelMode()
       {
           Int32 IntSyvoniaStartupParameter = new SetupFeatures().SyvoniaKernelModeParameter;
           // The stored values are 7 to 10, one per radio button. Anything else leaves all four
           // unchecked.
           if (IntSyvoniaStartupParameter == 7)
           {
               SyvoniaKernelMode_7.IsChecked = true;
           }
           else if (IntSyvoniaStartupParameter == 8)
           {
               SyvoniaKernelMode_8.IsChecked = true;
           }
           else if (IntSyvoniaStartupParameter == 9)
           {
               SyvoniaKernelMode_9.IsChecked = true;
           }
           else if (IntSyvoniaStartupParameter == 10)
           {
               SyvoniaKernelMode_10.IsChecked = true;
           }
       }
       /// <summary>
       /// 绑定标题栏点击
       /// </summary>
       private void LoadTitlePanelClick()
       {
           // Only 1 or 2 checks a button. Any other value leaves the left-click choice unchecked.
           Int32 IntSyvoniaStartupParameter1 = new SetupFeatures().TitlePanelLeftClickParameter;
           if (IntSyvoniaStartupParameter1 == 1)
           {
               TitlePanelLeftDoubleClick_1.IsChecked = true;
           }
           else if (IntSyvoniaStartupParameter1 == 2)
           {
               TitlePanelLeftDoubleClick_2.IsChecked = true;
           }

           // This is read separately from the left-click value and follows the same 1/2 rule.
           Int32 IntSyvoniaStartupParameter2 = new SetupFeatures().TitlePanelRightClickParameter;
           if (IntSyvoniaStartupParameter2 == 1)
           {
               TitlePanelRightDoubleClick_1.IsChecked = true;
           }
           else if (IntSyvoniaStartupParameter2 == 2)
           {
               TitlePanelRightDoubleClick_2.IsChecked = true;
           }
       }

       /// <summary>
       /// 绑定窗体效果
       /// </summary>
       private void LoadWindowEffect()
       {
           WindowEffect.IsChecked = new SetupFeatures().WindowEffect;

       }

       /// <summary>
       /// 绑定窗体效果类型
       /// </summary>
       private void LoadWindowEffectTyep()
       {
           // This index is saved by the shared ComboBox handler under the name WindowEffectTyep.
           WindowEffectTyep.SelectedIndex = new SetupFeatures().WindowEffectTyep;
       }

       /// <summary>
       /// 绑定按钮效果
       /// </summary>
       private void LoadButtonEffect()
       {
           ButtonEffect.IsChecked = new SetupFeatures().ButtonEffect;
       }

       /// <summary>
       /// 绑定按钮效果类型
       /// </summary>
       private void LoadButtonEffectTyep()
       {
           // This index is saved by the shared ComboBox handler under the name ButtonEffectTyep.
           ButtonEffectTyep.SelectedIndex = new SetupFeatures().ButtonEffectTyep;
       }

       /// <summary>
       /// 浏览器接合部位透明度
       /// </summary>
       private void LoadSyvoniaJunctionCenterHyaline()
       {
           // The setting is stored as a whole number and widened back to double for the slider.
           JunctionCenterHyaline.Value = Convert.ToDouble(new SetupFeatures().SyvoniaJunctionCenterHyaline);
       }

       /// <summary>
       /// 设置浏览器接合部位透明度(接合部位那条线的效果)
       /// </summary>
       private void JunctionCenterHyaline_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
       {
           // The slider's double is rounded to an integer, using banker's rounding. For example,
           // 2.5 is stored as 2 and 3.5 as 4, so fractional positions are not kept.
           new SetupFeatures().SyvoniaJunctionCenterHyaline = Convert.ToInt32(((Slider)sender).Value);
       }
       #endregion

   }

}
