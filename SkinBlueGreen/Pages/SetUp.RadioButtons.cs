/*
 * Handles every settings radio button on the setup page in one click handler and picks the setting
 * by the button's name. Each case writes the choice to the Configure section of Conf\Configure.ini
 * and also sets the same value on the shared configuration object Register.conf. The change
 * therefore takes effect in the running program and is read back from the file later. A name with
 * no case falls to the default and changes nothing.
 */
using System.Windows;
using System.Windows.Controls;
namespace SkinBlueGreen.Pages {
    /// <summary>
    /// SetUp.xaml 的交互逻辑
    /// </summary>
    public partial class SetUp : Page {
        /// <summary>
        /// The sender must be a RadioButton: its Name is read straight from the cast with no null
        /// check.
        /// </summary>
        private void RadioButton_Click(object sender, RoutedEventArgs e) {
            RadioButton radioButton = sender as RadioButton;
            // Names are matched exactly, and each group's suffix is the value stored; for example,
            // HaoieStartup_3 stores 3 under the key SyvoniaStartup.
            switch (radioButton.Name) {
                //==配置向导启动方式==//
                case "HaoieStartup_1":
                    // In the startup group the value is set in memory before the file is written,
                    // and the later groups do it the other way round. Once the write succeeds,
                    // both hold the same value either way.
                    SkinBlueGreen.Controls.Register.conf.SyvoniaStartup = 1;
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "SyvoniaStartup", "1", @"Conf\Configure.ini");
                    break;
                case "HaoieStartup_2":
                    SkinBlueGreen.Controls.Register.conf.SyvoniaStartup = 2;
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "SyvoniaStartup", "2", @"Conf\Configure.ini");
                    break;
                case "HaoieStartup_3":
                    SkinBlueGreen.Controls.Register.conf.SyvoniaStartup = 3;
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "SyvoniaStartup", "3", @"Conf\Configure.ini");
                    break;
                case "HaoieStartup_4":
                    SkinBlueGreen.Controls.Register.conf.SyvoniaStartup = 4;
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "SyvoniaStartup", "4", @"Conf\Configure.ini");
                    break;
                //==开启新标签页效果==//
                case "AddressBarNewTag_True":
                    // Booleans go to the file as the text "true" or "false", while conf holds a
                    // real bool.
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "AddressBarNewTag", "true", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.AddressBarNewTag = true;
                    break;
                case "AddressBarNewTag_False":
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "AddressBarNewTag", "false", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.AddressBarNewTag = false;
                    break;
                //==开启新标签页效果==//
                case "NewTag_1":
                    // Only 1 and 2 are offered for NewTag, and each is stored both as text and as
                    // an int.
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "NewTag", "1", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.NewTag = 1;
                    break;
                case "NewTag_2":
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "NewTag", "2", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.NewTag = 2;
                    break;
                //==位置是否紧靠当前标签==//
                case "PositionNewConnect_True":
                    // Decides whether a new tab is placed next to the current one; only the flag
                    // is stored here.
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "PositionNewConnect", "true", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.PositionNewConnect = true;
                    break;
                case "PositionNewConnect_False":
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "PositionNewConnect", "false", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.PositionNewConnect = false;
                    break;
                //==是否显示Home按钮==//
                case "HomeButton_True":
                    // Only the stored flag changes here. Nothing in this handler shows or hides a
                    // button on screen.
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "HomeButton", "true", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.HomeButton = true;
                    break;
                case "HomeButton_False":
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "HomeButton", "false", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.HomeButton = false;
                    break;
                //==搜索未知协议 小助手的处理模式==//
                case "HaoieKernelMode_7":
                    // Besides storing the mode number, each kernel case calls IEPatternSet with
                    // that number times 1000 as text: 7 gives "7000", and 10 gives "10000".
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "SyvoniaKernelMode", "7", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.SyvoniaKernelMode = 7;
                    // Called after conf.SyvoniaKernelMode is updated, so it runs with the new mode
                    // already in place.
                    SkinBlueGreen.Controls.Register.conf.IEPatternSet("7000");
                    break;
                case "HaoieKernelMode_8":
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "SyvoniaKernelMode", "8", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.SyvoniaKernelMode = 8;
                    SkinBlueGreen.Controls.Register.conf.IEPatternSet("8000");
                    break;
                case "HaoieKernelMode_9":
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "SyvoniaKernelMode", "9", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.SyvoniaKernelMode = 9;
                    SkinBlueGreen.Controls.Register.conf.IEPatternSet("9000");
                    break;
                case "HaoieKernelMode_10":
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "SyvoniaKernelMode", "10", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.SyvoniaKernelMode = 10;
                    SkinBlueGreen.Controls.Register.conf.IEPatternSet("10000");
                    break;
                //==双击标题栏左侧 功能调控==//
                case "TitlePanelLeftDoubleClick_1":
                    // The left and right title-bar double-click settings each take 1 or 2 and are
                    // stored under separate keys, so each side is set on its own.
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "TitlePanelLeftDoubleClick", "1", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.TitlePanelLeftDoubleClick = 1;
                    break;
                case "TitlePanelLeftDoubleClick_2":
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "TitlePanelLeftDoubleClick", "2", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.TitlePanelLeftDoubleClick = 2;
                    break;
                //==双击标题栏右侧 功能调控==//
                case "TitlePanelRightDoubleClick_1":
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "TitlePanelRightDoubleClick", "1", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.TitlePanelRightDoubleClick = 1;
                    break;
                case "TitlePanelRightDoubleClick_2":
                    SkinBlueGreen.Controls.Register.IniWriteValue("Configure", "TitlePanelRightDoubleClick", "2", @"Conf\Configure.ini");
                    SkinBlueGreen.Controls.Register.conf.TitlePanelRightDoubleClick = 2;
                    break;
                // Any other name is ignored and nothing is written, including a button added to
                // the page without a case here.
                default:
                    break;
            }
        }
    }
}
