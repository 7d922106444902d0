#pragma warning disable 1591

namespace SkinDefault.Pages {
    
    
    /// <summary>
    /// SetUp
    /// </summary>
    public partial class SetUp : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector {
        
        #region Class self
        /// <summary>
        /// All the page's check boxes share this handler, and it dispatches by Name, so a new check
        /// box needs its own case or its clicks save nothing. A sender that is not a CheckBox
        /// leaves check null, and reading Name then throws. The key matches the control name in
        /// every case but EscHaoiePluralityTag.
        /// </summary>
        private void CheckBox_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var check = sender as System.Windows.Controls.CheckBox;
            switch (check.Name)
            {
                case "HaoieStartupIE":
                    // IsChecked is a nullable bool. ToString writes "True" or "False" with a
                    // capital letter, unlike the lowercase text the radio buttons write. An
                    // indeterminate box writes an empty string, while the live field, compared
                    // with == true, becomes false.
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "HaoieStartupIE", check.IsChecked.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.HaoieStartupIE = check.IsChecked == true;
                    break;
                case "DownloadPromptSaveAddres":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "DownloadPromptSaveAddres", check.IsChecked.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.DownloadPromptSaveAddres = check.IsChecked == true;
                    break;
                case "PositionADownloadSaveAddress":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "PositionADownloadSaveAddress", check.IsChecked.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.PositionADownloadSaveAddress = check.IsChecked == true;
                    break;
                case "PositionFavoritesURL":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "PositionFavoritesURL", check.IsChecked.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.PositionFavoritesURL = check.IsChecked == true;
                    break;
                case "TagLeftDoubleClick":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "TagLeftDoubleClick", check.IsChecked.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.TagLeftDoubleClick = check.IsChecked == true;
                    break;
                case "TagClickRight":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "TagClickRight", check.IsChecked.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.TagClickRight = check.IsChecked == true;
                    break;
                // This key is EscSyvoniaPluralityTag, the same name SetUp_Page_Loaded reads back,
                // not the control's name.
                case "EscHaoiePluralityTag":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "EscSyvoniaPluralityTag", check.IsChecked.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.EscSyvoniaPluralityTag = check.IsChecked == true;
                    break;
                case "WindowEffect":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "WindowEffect", check.IsChecked.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.WindowEffect = check.IsChecked == true;
                    break;
                case "ButtonEffect":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "ButtonEffect", check.IsChecked.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.ButtonEffect = check.IsChecked == true;
                    break;
            }
        }
        
        /// <summary>
        /// This handler serves five ComboBoxes, told apart by Name. SelectedIndex is -1 when
        /// nothing is selected, and that -1 is saved as it is.
        /// </summary>
        private void DownloadManager_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var run = sender as System.Windows.Controls.ComboBox;
            switch (run.Name)
            {
                case "DownloadManager":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "DownloadManager", run.SelectedIndex.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.DownloadManager = run.SelectedIndex;
                    break;
                case "NawTagPosition":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "NawTagPosition", run.SelectedIndex.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.NawTagPosition = run.SelectedIndex;
                    break;
                case "EscTagSwitchingTag":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "EscTagSwitchingTag", run.SelectedIndex.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.EscTagSwitchingTag = run.SelectedIndex;
                    break;
                case "WindowEffectTyep":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "WindowEffectTyep", run.SelectedIndex.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.WindowEffectTyep = run.SelectedIndex;
                    break;
                case "ButtonEffectTyep":
                    SkinDefault.Controls.Register.IniWriteValue("Configure", "ButtonEffectTyep", run.SelectedIndex.ToString(), "Conf\\Configure.ini");
                    SkinDefault.Controls.Register.conf.ButtonEffectTyep = run.SelectedIndex;
                    break;
            }
        }
        
        private void JunctionCenterHyaline_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            var run = sender as System.Windows.Controls.Slider;
            // Double.ToString uses the current culture, so 0.5 can be written as "0,5".
            // ValueChanged fires at each step of a drag, so one drag writes the file many times.
            SkinDefault.Controls.Register.IniWriteValue("Configure", "JunctionCenterHyaline", run.Value.ToString(), "Conf\\Configure.ini");
            SkinDefault.Controls.Register.conf.JunctionCenterHyaline = run.Value;
            Background.Opacity = run.Value;
        }
        
        private void DownloadSaveAddress_Bor_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.Description = "请选择文件保存地址！";
            dialog.ShowDialog();
            // A cancelled dialog leaves SelectedPath empty, so the current text is kept. The key
            // below is written in either case.
            if (dialog.SelectedPath != "")
            {
                DownloadSaveAddress.Text = dialog.SelectedPath;
            }
            dialog.Dispose();
            SkinDefault.Controls.Register.IniWriteValue("Configure", "DownloadSaveAddress", DownloadSaveAddress.Text, "Conf\\Configure.ini");
            SkinDefault.Controls.Register.conf.DownloadSaveAddress = DownloadSaveAddress.Text;
        }
        
        /// <summary>
        /// This runs on every edit, so each keystroke rewrites the key, and a half-typed path is
        /// saved as it stands.
        /// </summary>
        private void DownloadSaveAddress_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            SkinDefault.Controls.Register.IniWriteValue("Configure", "DownloadSaveAddress", DownloadSaveAddress.Text, "Conf\\Configure.ini");
            SkinDefault.Controls.Register.conf.DownloadSaveAddress = DownloadSaveAddress.Text;
        }
        
        private void DownloadSaveAddress_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The flag starts false. The first double-click only sets it, and the second selects
            // the whole path and clears it again, so select-all happens on every second
            // double-click.
            if (this.DownloadSaveAddressBool)
            {
                DownloadSaveAddress.SelectionStart = 0;
                DownloadSaveAddress.SelectionLength = DownloadSaveAddress.Text.Length;
                this.DownloadSaveAddressBool = false;
            }
            else
            {
                this.DownloadSaveAddressBool = true;
            }
        }
        
        private void Bor_ButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SkinDefault.Controls.Register.conf.HaoIeReg();
        }
        #endregion
    }
}

#pragma warning restore 1591
