/*
 * Handles clicks on the setup page's radio buttons by mapping each button's name to one
 * configuration setting, then applying the choice in two places. It sets the field on the shared
 * Register.conf object, which the running program holds in memory, and writes the same value to
 * the Configure section of Conf\Configure.ini so it persists. The button name alone picks the
 * setting and value; the button's checked state is never read. A name with no matching case leaves
 * both the object and the file unchanged.
 */
using System.Web;
using System.Drawing;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Windows.Ink;
using System.Windows.Controls;
using System.Windows.Forms;
using Point = System.Windows.Point;
using SkinDefault.Controls;
using Color = System.Windows.Media.Color;
using Matrix = System.Windows.Media.Matrix;
using Image = System.Drawing.Image;
using TabItem = System.Windows.Controls.TabItem;
using DataGrid = System.Windows.Controls.DataGrid;
using RadioButton = System.Windows.Controls.RadioButton;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using ListBox = System.Windows.Controls.ListBox;

namespace SkinDefault.Pages
{
    public partial class SetUp
    {
        /// <summary>
        /// Every radio button on this page shares this handler. A new option needs a case whose
        /// string matches the button's Name exactly, including letter case, and it must write the
        /// same value to both the object field and the ini key.
        /// </summary>
        private void RadioButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The as cast yields null for a sender that is not a RadioButton, so this handler
            // should only be wired to RadioButton Click events.
            RadioButton _sender = sender as RadioButton;
            switch (_sender.Name)
            {
                // The number after the underscore in a button name is the value stored. For
                // example, HaoieStartup_3 stores 3, and the valid startup values are 1 to 4.
                case "HaoieStartup_1":
                    // The HaoieStartup buttons store under the SyvoniaStartup field and ini key,
                    // so keep that pairing when editing. The string written to the file must match
                    // the number given to the field, so that reading the ini later reproduces the
                    // in-memory state.
                    Register.conf.SyvoniaStartup = 1;
                    Register.IniWriteValue("Configure", "SyvoniaStartup", "1", @"Conf\Configure.ini");
                    break;
                case "HaoieStartup_2":
                    Register.conf.SyvoniaStartup = 2;
                    Register.IniWriteValue("Configure", "SyvoniaStartup", "2", @"Conf\Configure.ini");
                    break;
                case "HaoieStartup_3":
                    Register.conf.SyvoniaStartup = 3;
                    Register.IniWriteValue("Configure", "SyvoniaStartup", "3", @"Conf\Configure.ini");
                    break;
                case "HaoieStartup_4":
                    Register.conf.SyvoniaStartup = 4;
                    Register.IniWriteValue("Configure", "SyvoniaStartup", "4", @"Conf\Configure.ini");
                    break;
                // Boolean settings go to the ini as the lowercase strings true and false. These
                // cases write the file before setting the object, the reverse of the startup
                // cases, but both steps run back to back with nothing in between.
                case "AddressBarNewTag_True":
                    Register.IniWriteValue("Configure", "AddressBarNewTag", "true", @"Conf\Configure.ini");
                    Register.conf.AddressBarNewTag = true;
                    break;
                case "AddressBarNewTag_False":
                    Register.IniWriteValue("Configure", "AddressBarNewTag", "false", @"Conf\Configure.ini");
                    Register.conf.AddressBarNewTag = false;
                    break;
                case "NewTag_1":
                    Register.IniWriteValue("Configure", "NewTag", "1", @"Conf\Configure.ini");
                    Register.conf.NewTag = 1;
                    break;
                case "NewTag_2":
                    Register.IniWriteValue("Configure", "NewTag", "2", @"Conf\Configure.ini");
                    Register.conf.NewTag = 2;
                    break;
                case "PositionNewConnect_True":
                    Register.IniWriteValue("Configure", "PositionNewConnect", "true", @"Conf\Configure.ini");
                    Register.conf.PositionNewConnect = true;
                    break;
                case "PositionNewConnect_False":
                    Register.IniWriteValue("Configure", "PositionNewConnect", "false", @"Conf\Configure.ini");
                    Register.conf.PositionNewConnect = false;
                    break;
                case "HomeButton_True":
                    Register.IniWriteValue("Configure", "HomeButton", "true", @"Conf\Configure.ini");
                    Register.conf.HomeButton = true;
                    break;
                case "HomeButton_False":
                    Register.IniWriteValue("Configure", "HomeButton", "false", @"Conf\Configure.ini");
                    Register.conf.HomeButton = false;
                    break;
                // Kernel mode cases add a third step: the mode number times 1000 is passed as a
                // string to IEPatternSet, so mode 7 gives 7000 and mode 10 gives 10000. The ini
                // stores only the plain mode number, not the multiplied value.
                case "HaoieKernelMode_7":
                    Register.IniWriteValue("Configure", "SyvoniaKernelMode", "7", @"Conf\Configure.ini");
                    Register.conf.SyvoniaKernelMode = 7;
                    Register.conf.IEPatternSet("7000");
                    break;
                case "HaoieKernelMode_8":
                    Register.IniWriteValue("Configure", "SyvoniaKernelMode", "8", @"Conf\Configure.ini");
                    Register.conf.SyvoniaKernelMode = 8;
                    Register.conf.IEPatternSet("8000");
                    break;
                case "HaoieKernelMode_9":
                    Register.IniWriteValue("Configure", "SyvoniaKernelMode", "9", @"Conf\Configure.ini");
                    Register.conf.SyvoniaKernelMode = 9;
                    Register.conf.IEPatternSet("9000");
                    break;
                case "HaoieKernelMode_10":
                    Register.IniWriteValue("Configure", "SyvoniaKernelMode", "10", @"Conf\Configure.ini");
                    Register.conf.SyvoniaKernelMode = 10;
                    Register.conf.IEPatternSet("10000");
                    break;
                // Left and right double-clicks on the title panel are separate settings with their
                // own keys, and each takes 1 or 2.
                case "TitlePanelLeftDoubleClick_1":
                    Register.IniWriteValue("Configure", "TitlePanelLeftDoubleClick", "1", @"Conf\Configure.ini");
                    Register.conf.TitlePanelLeftDoubleClick = 1;
                    break;
                case "TitlePanelLeftDoubleClick_2":
                    Register.IniWriteValue("Configure", "TitlePanelLeftDoubleClick", "2", @"Conf\Configure.ini");
                    Register.conf.TitlePanelLeftDoubleClick = 2;
                    break;
                case "TitlePanelRightDoubleClick_1":
                    Register.IniWriteValue("Configure", "TitlePanelRightDoubleClick", "1", @"Conf\Configure.ini");
                    Register.conf.TitlePanelRightDoubleClick = 1;
                    break;
                case "TitlePanelRightDoubleClick_2":
                    Register.IniWriteValue("Configure", "TitlePanelRightDoubleClick", "2", @"Conf\Configure.ini");
                    Register.conf.TitlePanelRightDoubleClick = 2;
                    break;
            }
        }
    }
}
