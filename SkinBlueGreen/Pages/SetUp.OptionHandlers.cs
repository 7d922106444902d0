/*
 * Handlers for the settings page's option controls, each of which saves a change as soon as it
 * happens. Check boxes, combo boxes, the slider and the download-folder field all follow the same
 * two steps: write the new value as a string to the "Configure" section of Conf\Configure.ini
 * through Register.IniWriteValue, then copy it into the matching member of the shared
 * Register.conf object. Keeping both steps together keeps the file and the in-memory settings in
 * step. The download-folder handlers also share a flag that counts double-clicks on the path
 * field.
 */
using SkinBlueGreen.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SkinBlueGreen.Pages
{
    public partial class SetUp : Page
    {
        /// <summary>
        /// Alternates on each double-click of the path field and starts false, so only every second
        /// double-click selects the whole path.
        /// </summary>
        private bool DownloadSaveAddressBool;

        /// <summary>
        /// Chooses the setting by the clicked control's Name; a name not listed here is ignored and
        /// nothing is saved.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            // Assumes this handler is attached only to CheckBoxes; any other sender makes checkBox null
            // and this line throws.
            switch (checkBox.Name)
            {
                case "HaoieStartupIE":
                    // IsChecked is a nullable bool, so the file gets "True" or "False", while the
                    // in-memory value is true only for a checked box.
                    Register.IniWriteValue("Configure", "HaoieStartupIE", checkBox.IsChecked.ToString(), "Conf\\Configure.ini");
                    Register.conf.HaoieStartupIE = checkBox.IsChecked == true;
                    break;
                case "DownloadPromptSaveAddres":
                    Register.IniWriteValue("Configure", "DownloadPromptSaveAddres", checkBox.IsChecked.ToString(), "Conf\\Configure.ini");
                    Register.conf.DownloadPromptSaveAddres = checkBox.IsChecked == true;
                    break;
                case "PositionADownloadSaveAddress":
                    Register.IniWriteValue("Configure", "PositionADownloadSaveAddress", checkBox.IsChecked.ToString(), "Conf\\Configure.ini");
                    Register.conf.PositionADownloadSaveAddress = checkBox.IsChecked == true;
                    break;
                case "PositionFavoritesURL":
                    Register.IniWriteValue("Configure", "PositionFavoritesURL", checkBox.IsChecked.ToString(), "Conf\\Configure.ini");
                    Register.conf.PositionFavoritesURL = checkBox.IsChecked == true;
                    break;
                case "TagLeftDoubleClick":
                    Register.IniWriteValue("Configure", "TagLeftDoubleClick", checkBox.IsChecked.ToString(), "Conf\\Configure.ini");
                    Register.conf.TagLeftDoubleClick = checkBox.IsChecked == true;
                    break;
                case "TagClickRight":
                    Register.IniWriteValue("Configure", "TagClickRight", checkBox.IsChecked.ToString(), "Conf\\Configure.ini");
                    Register.conf.TagClickRight = checkBox.IsChecked == true;
                    break;
                // The control is named EscHaoiePluralityTag, but the INI key and the conf member
                // it writes are EscSyvoniaPluralityTag.
                case "EscHaoiePluralityTag":
                    Register.IniWriteValue("Configure", "EscSyvoniaPluralityTag", checkBox.IsChecked.ToString(), "Conf\\Configure.ini");
                    Register.conf.EscSyvoniaPluralityTag = checkBox.IsChecked == true;
                    break;
                case "WindowEffect":
                    Register.IniWriteValue("Configure", "WindowEffect", checkBox.IsChecked.ToString(), "Conf\\Configure.ini");
                    Register.conf.WindowEffect = checkBox.IsChecked == true;
                    break;
                case "ButtonEffect":
                    Register.IniWriteValue("Configure", "ButtonEffect", checkBox.IsChecked.ToString(), "Conf\\Configure.ini");
                    Register.conf.ButtonEffect = checkBox.IsChecked == true;
                    break;
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // As with the check boxes, a sender that is not a ComboBox leaves comboBox null and
            // this line throws.
            switch (comboBox.Name)
            {
                case "DownloadManager":
                    // Only the selected index is stored, not the item's text, so reordering the
                    // items in the markup changes what a saved number means; with no selection the
                    // index is -1.
                    Register.IniWriteValue("Configure", "DownloadManager", comboBox.SelectedIndex.ToString(), "Conf\\Configure.ini");
                    Register.conf.DownloadManager = comboBox.SelectedIndex;
                    break;
                case "NawTagPosition":
                    Register.IniWriteValue("Configure", "NawTagPosition", comboBox.SelectedIndex.ToString(), "Conf\\Configure.ini");
                    Register.conf.NawTagPosition = comboBox.SelectedIndex;
                    break;
                case "EscTagSwitchingTag":
                    Register.IniWriteValue("Configure", "EscTagSwitchingTag", comboBox.SelectedIndex.ToString(), "Conf\\Configure.ini");
                    Register.conf.EscTagSwitchingTag = comboBox.SelectedIndex;
                    break;
                case "WindowEffectTyep":
                    Register.IniWriteValue("Configure", "WindowEffectTyep", comboBox.SelectedIndex.ToString(), "Conf\\Configure.ini");
                    Register.conf.WindowEffectTyep = comboBox.SelectedIndex;
                    break;
                case "ButtonEffectTyep":
                    Register.IniWriteValue("Configure", "ButtonEffectTyep", comboBox.SelectedIndex.ToString(), "Conf\\Configure.ini");
                    Register.conf.ButtonEffectTyep = comboBox.SelectedIndex;
                    break;
            }
        }

        private void JunctionCenterHyaline_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider = sender as Slider;
            Register.IniWriteValue("Configure", "JunctionCenterHyaline", slider.Value.ToString(), "Conf\\Configure.ini");
            Register.conf.JunctionCenterHyaline = slider.Value;
            // Changes the page background's opacity straight away, so moving the slider previews
            // the saved value live.
            Background.Opacity = slider.Value;
        }

        private void DownloadSaveAddress_Bor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderDialog.Description = "请选择文件保存地址！";
            folderDialog.ShowDialog();
            // A cancelled dialog leaves SelectedPath empty, so the text box keeps its current
            // path.
            if (folderDialog.SelectedPath != "")
            {
                // Setting Text raises DownloadSaveAddress_TextChanged, which already saves this
                // same value.
                DownloadSaveAddress.Text = folderDialog.SelectedPath;
            }
            folderDialog.Dispose();
            // Runs even when the dialog was cancelled, so the path already in the text box is
            // written again.
            Register.IniWriteValue("Configure", "DownloadSaveAddress", DownloadSaveAddress.Text, "Conf\\Configure.ini");
            Register.conf.DownloadSaveAddress = DownloadSaveAddress.Text;
        }

        private void DownloadSaveAddress_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every edit, so typing a path rewrites the INI file once per keystroke.
            Register.IniWriteValue("Configure", "DownloadSaveAddress", DownloadSaveAddress.Text, "Conf\\Configure.ini");
            Register.conf.DownloadSaveAddress = DownloadSaveAddress.Text;
        }

        private void DownloadSaveAddress_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Example: starting from false, the first double-click only sets the flag, the second
            // selects the whole path and clears it, and the third sets it again.
            if (DownloadSaveAddressBool)
            {
                DownloadSaveAddress.SelectionStart = 0;
                DownloadSaveAddress.SelectionLength = DownloadSaveAddress.Text.Length;
                DownloadSaveAddressBool = false;
            }
            else
                DownloadSaveAddressBool = true;
        }

        private void Bor_ButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Called when the mouse button is released over the element; no value is written to
            // the INI file here.
            Register.conf.HaoIeReg();
        }
    }
}
