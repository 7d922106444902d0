using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Effects;
using Haoie_UI.Helper;
using System.Data.SqlServerCe;
using Microsoft.Win32;
using Haoie_UI.IndependenceClass;
using System.Windows.Forms;

namespace SkinDefault.Pages
{
    /// <summary>
    /// SetUp.xaml 的互动逻辑
    /// </summary>
    public partial class SetUp : Page
    {
        private SqlCeConnection Conn;
        private SqlCeConnection ConnLocalData;

        /// <summary>
        /// 设置页面的初始化过程。
        /// </summary>
        private void SetUp_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The database file is looked up next to the executable, so the path depends on where
            // the program is started from, not on the current directory.
            ConnLocalData = new SqlCeConnection("Data Source=" + System.Windows.Forms.Application.StartupPath + "\\Haoie-LocalData.Sdf;Password=YOUR_DATABASE_PASSWORD");
            ConnLocalData.Open();

            SqlCeCommand sqlCmd = new SqlCeCommand("Select * From [Home]", this.ConnLocalData);
            SqlCeDataReader dataReader = sqlCmd.ExecuteReader();
            // Only the first row of [Home] is used. If the table is empty, the WebCore values keep
            // whatever they held before, and the controls are still filled from them.
            bool hasRecord = dataReader.Read();

            if (hasRecord)
            {
                // Fields are read in order, so a failure partway leaves the earlier WebCore values
                // updated and the later ones as they were before the load.
                try
                {
                    Haoie_UI.WebCore.GB_HaoieStartup = Convert.ToInt32(dataReader["StartUpMode"]);
                    Haoie_UI.WebCore.GB_StartUpIE = Convert.ToBoolean(dataReader["StartUpIE"] == System.DBNull.Value ? false : dataReader["StartUpIE"]);
                    Haoie_UI.WebCore.GB_DownloadManager = Convert.ToInt32(dataReader["DownloadManager"]);
                    // Convert.ToString turns DBNull into an empty string, which SetUpReloadUI
                    // treats as "no folder" and leaves the text box unchanged.
                    Haoie_UI.WebCore.GB_DownloadAddress = Convert.ToString(dataReader["DownloadAddress"]);
                    Haoie_UI.WebCore.GB_DownloadAddressPrompt = Convert.ToBoolean(dataReader["DownloadAddressPrompt"]);
                    Haoie_UI.WebCore.GB_DownloadPositionMain = Convert.ToBoolean(dataReader["DownloadPositionMain"]);

                    Haoie_UI.WebCore.GB_ADHaoieNewTagUI = Convert.ToBoolean(dataReader["ADHaoieNewTagUI"]);
                    Haoie_UI.WebCore.GB_NewTagUI = Convert.ToInt32(dataReader["NewTagUI"]);
                    Haoie_UI.WebCore.GB_NewTagPosition = Convert.ToInt32(dataReader["NewTagPosition"]);
                    Haoie_UI.WebCore.GB_NewTagPositionFocusOn = Convert.ToBoolean(dataReader["NewTagPositionFocusOn"]);
                    Haoie_UI.WebCore.GB_NewTagPositionRelationTagURL = Convert.ToBoolean(dataReader["NewTagPositionRelationTagURL"]);
                    Haoie_UI.WebCore.GB_NewTagPositionFavorites = Convert.ToBoolean(dataReader["NewTagPositionFavorites"]);
                    Haoie_UI.WebCore.GB_NewTagPositionFavoritesURL = Convert.ToBoolean(dataReader["NewTagPositionFavoritesURL"]);
                    Haoie_UI.WebCore.GB_NewTagPositionHome = Convert.ToBoolean(dataReader["NewTagPositionHome"]);
                    Haoie_UI.WebCore.GB_NewTagPositionHomeURL = Convert.ToString(dataReader["NewTagPositionHomeURL"]);
                    Haoie_UI.WebCore.GB_NewTagAddressRelationTag = Convert.ToBoolean(dataReader["NewTagAddressRelationTag"]);

                    Haoie_UI.WebCore.GB_WindowEffect = Convert.ToInt32(dataReader["WindowEffect"]);
                    Haoie_UI.WebCore.GB_WindowEffectSwitch = Convert.ToBoolean(dataReader["WindowEffectSwitch"]);
                    Haoie_UI.WebCore.GB_ButtonEffect = Convert.ToInt32(dataReader["ButtonEffect"]);
                    Haoie_UI.WebCore.GB_ButtonEffectSwitch = Convert.ToBoolean(dataReader["ButtonEffectSwitch"]);

                    Haoie_UI.WebCore.GB_TagSwitchingQuantity = Convert.ToBoolean(dataReader["TagSwitchingQuantity"]);
                    Haoie_UI.WebCore.GB_TagClickClose = Convert.ToBoolean(dataReader["TagClickClose"]);
                    Haoie_UI.WebCore.GB_TagClickRight = Convert.ToBoolean(dataReader["TagClickRight"]);

                    Haoie_UI.WebCore.GB_TPLDoubClickFun = Convert.ToInt32(dataReader["TPLDoubClickFun"]);
                    Haoie_UI.WebCore.GB_TPRDoubClickFun = Convert.ToInt32(dataReader["TPRDoubClickFun"]);

                    // The column name ends in Value, while the WebCore field does not. The value
                    // feeds a slider whose range is 0 to 100.
                    Haoie_UI.WebCore.GB_JunctionCenterHyaline = Convert.ToDouble(dataReader["JunctionCenterHyalineValue"]);
                    Haoie_UI.WebCore.GB_HyalineKernelMode = Convert.ToInt32(dataReader["HyalineKernelMode"]);
                }
                catch (System.Exception ex){ }
            }

            // The controls are filled from the WebCore globals, not from the reader, so this also
            // runs when no row was found or the read failed.
            SetUpReloadUI();

            ConnLocalData.Close();
        }

        /// <summary>
        /// Page-side copies of the settings. -1 marks a choice that has not been loaded yet.
        /// </summary>
        int HaoieStartup = -1;
        bool HaoieStartupIEValue = false;
        int DownloadManagerValue = -1;
        string DownloadAddress;
        bool DownloadAddressPrompt = false;
        bool DownloadPositionMain = false;
        bool ADHaoieNewTagUI = false;
        int NewTagUI = -1;
        int NewTagPosition = -1;
        bool NewTagPositionFocusOn = false;
        bool NewTagPositionRelationTagURL = false;
        bool NewTagPositionFavorites = false;
        bool NewTagPositionFavoritesURL = false;
        bool NewTagPositionHome = false;
        string NewTagPositionHomeURL = null;
        bool NewTagAddressRelationTag = false;
        int WindowEffectValue = -1;
        bool WindowEffectSwitch = false;
        int ButtonEffectValue = -1;
        bool ButtonEffectSwitch = false;
        bool TagSwitchingQuantity = false;
        bool TagClickClose = false;
        bool TagClickRightValue = false;
        int TPLDoubClickFun = -1;
        int TPRDoubClickFun = -1;
        double JunctionCenterHyalineValue = 0;
        int HyalineKernelMode = 0;

        /// <summary>
        /// SetUp设置内容重新加载，向UI转载数据记录库中的记录值。
        /// </summary>
        private void SetUpReloadUI()
        {
            // Startup modes 1 to 4 correspond to the radio buttons HaoieStartup_1 to
            // HaoieStartup_4. The second argument of HastUpStartupMater is a different number for
            // each setting group (1 to 9 in this method).
            if (Haoie_UI.WebCore.GB_HaoieStartup == 1 || Haoie_UI.WebCore.GB_HaoieStartup == 2 || Haoie_UI.WebCore.GB_HaoieStartup == 3 || Haoie_UI.WebCore.GB_HaoieStartup == 4)
            {
                HastUpStartupMater(Haoie_UI.WebCore.GB_HaoieStartup, 1);
            }

            if (Haoie_UI.WebCore.GB_StartUpIE == false || Haoie_UI.WebCore.GB_StartUpIE == true)
            {
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false.
                HastUpStartupMater(Convert.ToInt32(Haoie_UI.WebCore.GB_StartUpIE), 2);
            }

            if (Haoie_UI.WebCore.GB_DownloadManager == 1 || Haoie_UI.WebCore.GB_DownloadManager == 2 || Haoie_UI.WebCore.GB_DownloadManager == 3 || Haoie_UI.WebCore.GB_DownloadManager == 4 || Haoie_UI.WebCore.GB_DownloadManager == 5 || Haoie_UI.WebCore.GB_DownloadManager == 6)
            {
                DownloadManagerValue = Convert.ToInt32(Haoie_UI.WebCore.GB_DownloadManager);
                // Stored values run from 1 to 6, while the combo box indexes run from 0 to 5, so a
                // stored 3 selects the third item (index 2). Setting SelectedIndex raises
                // SelectionChanged, so DownloadManager_SelectionChanged already runs during the
                // load.
                this.DownloadManager.SelectedIndex = DownloadManagerValue - 1;
            }

            if (string.IsNullOrEmpty(Haoie_UI.WebCore.GB_DownloadAddress) == false)
            {
                DownloadAddress = Haoie_UI.WebCore.GB_DownloadAddress;
                // Setting Text raises DownloadSaveAddress_TextChanged.
                this.DownloadSaveAddress.Text = DownloadAddress;
            }

            if (Haoie_UI.WebCore.GB_DownloadAddressPrompt == false || Haoie_UI.WebCore.GB_DownloadAddressPrompt == true)
            {
                DownloadAddressPrompt = Haoie_UI.WebCore.GB_DownloadAddressPrompt;
                // The string matches the Name given to the CheckBox in the page markup, spelling
                // included.
                TestCheckBoxEffect("DownloadPromptSaveAddres", DownloadAddressPrompt);
            }

            if (Haoie_UI.WebCore.GB_DownloadPositionMain == false || Haoie_UI.WebCore.GB_DownloadPositionMain == true)
            {
                DownloadPositionMain = Haoie_UI.WebCore.GB_DownloadPositionMain;
                TestCheckBoxEffect("PositionADownloadSaveAddress", DownloadPositionMain);
            }

            if (Haoie_UI.WebCore.GB_ADHaoieNewTagUI == false || Haoie_UI.WebCore.GB_ADHaoieNewTagUI == true)
            {
                ADHaoieNewTagUI = Haoie_UI.WebCore.GB_ADHaoieNewTagUI;
                HastUpStartupMater(Convert.ToInt32(Haoie_UI.WebCore.GB_ADHaoieNewTagUI), 3);
            }

            if (Haoie_UI.WebCore.GB_NewTagUI == 1 || Haoie_UI.WebCore.GB_NewTagUI == 2)
            {
                NewTagUI = Haoie_UI.WebCore.GB_NewTagUI;
                HastUpStartupMater(Convert.ToInt32(Haoie_UI.WebCore.GB_NewTagUI), 4);
            }

            if (Haoie_UI.WebCore.GB_NewTagPosition == 1 || Haoie_UI.WebCore.GB_NewTagPosition == 2 || Haoie_UI.WebCore.GB_NewTagPosition == 3 || Haoie_UI.WebCore.GB_NewTagPosition == 4)
            {
                NewTagPosition = Haoie_UI.WebCore.GB_NewTagPosition;
                // Positions 1 to 4 map to indexes 0 to 3. The control is named NawTagPosition in
                // the markup.
                this.NawTagPosition.SelectedIndex = NewTagPosition - 1;
            }

            if (Haoie_UI.WebCore.GB_NewTagPositionFocusOn == false || Haoie_UI.WebCore.GB_NewTagPositionFocusOn == true)
            {
                NewTagPositionFocusOn = Haoie_UI.WebCore.GB_NewTagPositionFocusOn;
                HastUpStartupMater(Convert.ToInt32(Haoie_UI.WebCore.GB_NewTagPositionFocusOn), 5);
            }

            if (Haoie_UI.WebCore.GB_NewTagPositionRelationTagURL == false || Haoie_UI.WebCore.GB_NewTagPositionRelationTagURL == true)
            {
                NewTagPositionRelationTagURL = Haoie_UI.WebCore.GB_NewTagPositionRelationTagURL;
                TestCheckBoxEffect("PositionNewConnect", NewTagPositionRelationTagURL);
            }

            if (Haoie_UI.WebCore.GB_NewTagPositionFavorites == false || Haoie_UI.WebCore.GB_NewTagPositionFavorites == true)
            {
                NewTagPositionFavorites = Haoie_UI.WebCore.GB_NewTagPositionFavorites;
                HastUpStartupMater(Convert.ToInt32(Haoie_UI.WebCore.GB_NewTagPositionFavorites), 6);
            }

            if (Haoie_UI.WebCore.GB_NewTagPositionFavoritesURL == false || Haoie_UI.WebCore.GB_NewTagPositionFavoritesURL == true)
            {
                NewTagPositionFavoritesURL = Haoie_UI.WebCore.GB_NewTagPositionFavoritesURL;
                TestCheckBoxEffect("PositionFavoritesURL", NewTagPositionFavoritesURL);
            }

            if (Haoie_UI.WebCore.GB_NewTagPositionHome == false || Haoie_UI.WebCore.GB_NewTagPositionHome == true)
            {
                NewTagPositionHome = Haoie_UI.WebCore.GB_NewTagPositionHome;
                HastUpStartupMater(Convert.ToInt32(Haoie_UI.WebCore.GB_NewTagPositionHome), 7);
            }

            if (string.IsNullOrEmpty(Haoie_UI.WebCore.GB_NewTagPositionHomeURL) == false)
            {
                NewTagPositionHomeURL = Haoie_UI.WebCore.GB_NewTagPositionHomeURL;
            }

            if (Haoie_UI.WebCore.GB_NewTagAddressRelationTag == false || Haoie_UI.WebCore.GB_NewTagAddressRelationTag == true)
            {
                NewTagAddressRelationTag = Haoie_UI.WebCore.GB_NewTagAddressRelationTag;
                HastUpStartupMater(Convert.ToInt32(Haoie_UI.WebCore.GB_NewTagAddressRelationTag), 8);
            }

            if (Haoie_UI.WebCore.GB_WindowEffect >= 0 || Haoie_UI.WebCore.GB_WindowEffect <= 9)
            {
                WindowEffectValue = Haoie_UI.WebCore.GB_WindowEffect;
                // Here the stored value is the index itself, with no minus one as for the download
                // manager, so a stored 0 selects the first item.
                this.WindowEffectTyep.SelectedIndex = WindowEffectValue;
            }

            if (Haoie_UI.WebCore.GB_WindowEffectSwitch == false || Haoie_UI.WebCore.GB_WindowEffectSwitch == true)
            {
                WindowEffectSwitch = Haoie_UI.WebCore.GB_WindowEffectSwitch;
                TestCheckBoxEffect("WindowEffect", WindowEffectSwitch);
            }

            if (Haoie_UI.WebCore.GB_ButtonEffect >= 0 || Haoie_UI.WebCore.GB_ButtonEffect <= 9)
            {
                ButtonEffectValue = Haoie_UI.WebCore.GB_ButtonEffect;
                this.ButtonEffectTyep.SelectedIndex = ButtonEffectValue;
            }

            if (Haoie_UI.WebCore.GB_ButtonEffectSwitch == false || Haoie_UI.WebCore.GB_ButtonEffectSwitch == true)
            {
                ButtonEffectSwitch = Haoie_UI.WebCore.GB_ButtonEffectSwitch;
                TestCheckBoxEffect("ButtonEffect", ButtonEffectSwitch);
            }

            if (Haoie_UI.WebCore.GB_TagSwitchingQuantity == false || Haoie_UI.WebCore.GB_TagSwitchingQuantity == true)
            {
                TagSwitchingQuantity = Haoie_UI.WebCore.GB_TagSwitchingQuantity;
                HastUpStartupMater(Convert.ToInt32(Haoie_UI.WebCore.GB_TagSwitchingQuantity), 9);
            }

            if (Haoie_UI.WebCore.GB_TagClickClose == false || Haoie_UI.WebCore.GB_TagClickClose == true)
            {
                TagClickClose = Haoie_UI.WebCore.GB_TagClickClose;
                TestCheckBoxEffect("TagLeftDoubleClick", TagClickClose);
            }

            if (Haoie_UI.WebCore.GB_TagClickRight == false || Haoie_UI.WebCore.GB_TagClickRight == true)
            {
                TagClickRightValue = Haoie_UI.WebCore.GB_TagClickRight;
                TestCheckBoxEffect("TagClickRight", TagClickRightValue);
            }

            if (Haoie_UI.WebCore.GB_TPLDoubClickFun == 1 || Haoie_UI.WebCore.GB_TPLDoubClickFun == 2)
            {
                TPLDoubClickFun = Haoie_UI.WebCore.GB_TPLDoubClickFun;
                // Both radio buttons sit in the same Canvas without a GroupName, so WPF treats
                // them as one group and checking one unchecks the other.
                switch (TPLDoubClickFun)
                {
                    case 1: this.TitlePanelLeftDoubleClick_1.IsChecked = true; break;
                    case 2: this.TitlePanelLeftDoubleClick_2.IsChecked = true; break;
                }
            }

            if (Haoie_UI.WebCore.GB_TPRDoubClickFun == 1 || Haoie_UI.WebCore.GB_TPRDoubClickFun == 2)
            {
                TPRDoubClickFun = Haoie_UI.WebCore.GB_TPRDoubClickFun;
                switch (TPRDoubClickFun)
                {
                    case 1: this.TitlePanelRightDoubleClick_1.IsChecked = true; break;
                    case 2: this.TitlePanelRightDoubleClick_2.IsChecked = true; break;
                }
            }

            if (Haoie_UI.WebCore.GB_JunctionCenterHyaline >= 0 || Haoie_UI.WebCore.GB_JunctionCenterHyaline <= 100)
            {
                JunctionCenterHyalineValue = Haoie_UI.WebCore.GB_JunctionCenterHyaline;
                // The markup limits the slider to 0 to 100, and WPF coerces a Value outside that
                // range to the nearest bound. Setting Value raises
                // JunctionCenterHyaline_ValueChanged.
                this.JunctionCenterHyaline.Value = JunctionCenterHyalineValue;
            }

            // Kernel modes are stored as 7 to 10, and each matches the suffix of a radio button
            // name. Any other value leaves all four as they were.
            if (Haoie_UI.WebCore.GB_HyalineKernelMode == 7 || Haoie_UI.WebCore.GB_HyalineKernelMode == 8 || Haoie_UI.WebCore.GB_HyalineKernelMode == 9 || Haoie_UI.WebCore.GB_HyalineKernelMode == 10)
            {
                HyalineKernelMode = Haoie_UI.WebCore.GB_HyalineKernelMode;
                switch (HyalineKernelMode)
                {
                    case 7: this.HaoieKernelMode_7.IsChecked = true; break;
                    case 8: this.HaoieKernelMode_8.IsChecked = true; break;
                    case 9: this.HaoieKernelMode_9.IsChecked = true; break;
                    case 10: this.HaoieKernelMode_10.IsChecked = true; break;
                }
            }
        }
    }
}
