/*
 * Keeps the browser's settings as typed properties with defaults and fills them from two INI files
 * through one generic reader, one key per member. ReadConfiguration is the only code here that
 * fills the members, so until it runs each one holds its initializer. Three helpers sit alongside
 * and leave the members untouched: one turns icon bytes into a bitmap, one sets the renderer's IE
 * emulation mode in the registry, and one writes the registry entries that send http links to this
 * program.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace CyreZa
{
    /// <summary>
    /// 配置参数: the settings of Conf\Configure.ini and Conf\Recommended.ini. MainWindow reads them at
    /// start and hands this object to the skin (Register.conf), whose pages set a member and write
    /// the INI key of the same name. A key that is missing or empty keeps the value below.
    /// </summary>
    public class Conf
    {
        /// <summary>
        /// The skin writes keys using the same relative path text (Conf\Configure.ini), so both
        /// sides must keep it identical.
        /// </summary>
        private const string ConfigureIni = "Conf\\Configure.ini";
        private const string RecommendedIni = "Conf\\Recommended.ini";

        // [Skin] SName of Configure.ini
        public string SkinUrl { get; set; } = "SkinDefault";

        // [Configure] of Configure.ini
        public string Home { get; set; } = "http://www.baidu.com/";
        public bool TheFirstRun { get; set; }
        public string Version { get; set; } = "";
        public bool WindowState { get; set; }
        public int WindowTop { get; set; } = 100;
        public int WindowLeft { get; set; } = 100;
        public int WindowWidth { get; set; } = 1024;
        public int WindowHeight { get; set; } = 700;
        public bool HaoieStartupIE { get; set; }
        public int SyvoniaStartup { get; set; } = 1;
        public bool AddressBarNewTag { get; set; }
        public int NewTag { get; set; } = 1;
        public bool PositionNewConnect { get; set; } = true;
        public bool HomeButton { get; set; } = true;
        public int SyvoniaKernelMode { get; set; }
        public int TitlePanelLeftDoubleClick { get; set; } = 1;
        public int TitlePanelRightDoubleClick { get; set; } = 2;
        public int DownloadManager { get; set; }
        public string DownloadSaveAddress { get; set; } = "";
        public bool DownloadPromptSaveAddres { get; set; } = true;
        public bool PositionADownloadSaveAddress { get; set; }
        public bool PositionFavoritesURL { get; set; } = true;
        public int NawTagPosition { get; set; } = 2;
        public int EscTagSwitchingTag { get; set; }
        public bool TagLeftDoubleClick { get; set; } = true;
        public bool TagClickRight { get; set; }
        public bool EscSyvoniaPluralityTag { get; set; } = true;
        public bool WindowEffect { get; set; } = true;
        public int WindowEffectTyep { get; set; }
        public bool ButtonEffect { get; set; } = true;
        public int ButtonEffectTyep { get; set; }
        public double JunctionCenterHyaline { get; set; } = 1;
        public string EngineSource { get; set; } = "Baidu_Logo";
        /// <summary>
        /// A format template in which {0} marks where the search text goes; the engine picker
        /// replaces it with the Uid of the chosen row.
        /// </summary>
        public string EngineDddress { get; set; } = "http://www.baidu.com/s?wd={0}&ie=utf-8";

        // [RConfigure] and [RecordSearch] of Recommended.ini
        public string Background { get; set; } = "";
        public double Opacity { get; set; } = 1;
        public double RecommendedCardCardOpacity { get; set; } = 1;
        public bool RecommendedNewTag { get; set; }
        public bool RecordSearchEngine { get; set; } = true;
        public bool RecordSearchType { get; set; } = true;
        public int RSRecordSearchEngine { get; set; } = 1;
        public int RSRecordSearchType { get; set; } = 1;

        /// <summary>
        /// 读取配置: reads every member from its INI key. Text that does not fit the member's type
        /// throws, as Convert does.
        /// </summary>
        public void ReadConfiguration()
        {
            // Each call passes the member's current value as the fallback, so a key that reads
            // empty leaves the member as it is: the initializer on a first read, or whatever was
            // set since on a later one.
            SkinUrl = Read("Skin", "SName", ConfigureIni, SkinUrl);
            Home = Read("Configure", "Home", ConfigureIni, Home);
            TheFirstRun = Read("Configure", "TheFirstRun", ConfigureIni, TheFirstRun);
            Version = Read("Configure", "Version", ConfigureIni, Version);
            WindowState = Read("Configure", "WindowState", ConfigureIni, WindowState);
            WindowTop = Read("Configure", "WindowTop", ConfigureIni, WindowTop);
            WindowLeft = Read("Configure", "WindowLeft", ConfigureIni, WindowLeft);
            WindowWidth = Read("Configure", "WindowWidth", ConfigureIni, WindowWidth);
            WindowHeight = Read("Configure", "WindowHeight", ConfigureIni, WindowHeight);
            HaoieStartupIE = Read("Configure", "HaoieStartupIE", ConfigureIni, HaoieStartupIE);
            SyvoniaStartup = Read("Configure", "SyvoniaStartup", ConfigureIni, SyvoniaStartup);
            AddressBarNewTag = Read("Configure", "AddressBarNewTag", ConfigureIni, AddressBarNewTag);
            NewTag = Read("Configure", "NewTag", ConfigureIni, NewTag);
            PositionNewConnect = Read("Configure", "PositionNewConnect", ConfigureIni, PositionNewConnect);
            HomeButton = Read("Configure", "HomeButton", ConfigureIni, HomeButton);
            SyvoniaKernelMode = Read("Configure", "SyvoniaKernelMode", ConfigureIni, SyvoniaKernelMode);
            TitlePanelLeftDoubleClick = Read("Configure", "TitlePanelLeftDoubleClick", ConfigureIni, TitlePanelLeftDoubleClick);
            TitlePanelRightDoubleClick = Read("Configure", "TitlePanelRightDoubleClick", ConfigureIni, TitlePanelRightDoubleClick);
            DownloadManager = Read("Configure", "DownloadManager", ConfigureIni, DownloadManager);
            DownloadSaveAddress = Read("Configure", "DownloadSaveAddress", ConfigureIni, DownloadSaveAddress);
            DownloadPromptSaveAddres = Read("Configure", "DownloadPromptSaveAddres", ConfigureIni, DownloadPromptSaveAddres);
            PositionADownloadSaveAddress = Read("Configure", "PositionADownloadSaveAddress", ConfigureIni, PositionADownloadSaveAddress);
            PositionFavoritesURL = Read("Configure", "PositionFavoritesURL", ConfigureIni, PositionFavoritesURL);
            NawTagPosition = Read("Configure", "NawTagPosition", ConfigureIni, NawTagPosition);
            EscTagSwitchingTag = Read("Configure", "EscTagSwitchingTag", ConfigureIni, EscTagSwitchingTag);
            TagLeftDoubleClick = Read("Configure", "TagLeftDoubleClick", ConfigureIni, TagLeftDoubleClick);
            TagClickRight = Read("Configure", "TagClickRight", ConfigureIni, TagClickRight);
            EscSyvoniaPluralityTag = Read("Configure", "EscSyvoniaPluralityTag", ConfigureIni, EscSyvoniaPluralityTag);
            WindowEffect = Read("Configure", "WindowEffect", ConfigureIni, WindowEffect);
            WindowEffectTyep = Read("Configure", "WindowEffectTyep", ConfigureIni, WindowEffectTyep);
            ButtonEffect = Read("Configure", "ButtonEffect", ConfigureIni, ButtonEffect);
            ButtonEffectTyep = Read("Configure", "ButtonEffectTyep", ConfigureIni, ButtonEffectTyep);
            JunctionCenterHyaline = Read("Configure", "JunctionCenterHyaline", ConfigureIni, JunctionCenterHyaline);
            EngineSource = Read("Configure", "EngineSource", ConfigureIni, EngineSource);
            EngineDddress = Read("Configure", "EngineDddress", ConfigureIni, EngineDddress);

            Background = Read("RConfigure", "Background", RecommendedIni, Background);
            Opacity = Read("RConfigure", "Opacity", RecommendedIni, Opacity);
            RecommendedCardCardOpacity = Read("RConfigure", "RecommendedCardCardOpacity", RecommendedIni, RecommendedCardCardOpacity);
            RecommendedNewTag = Read("RConfigure", "RecommendedNewTag", RecommendedIni, RecommendedNewTag);
            RecordSearchEngine = Read("RConfigure", "RecordSearchEngine", RecommendedIni, RecordSearchEngine);
            RecordSearchType = Read("RConfigure", "RecordSearchType", RecommendedIni, RecordSearchType);
            RSRecordSearchEngine = Read("RecordSearch", "RSRecordSearchEngine", RecommendedIni, RSRecordSearchEngine);
            RSRecordSearchType = Read("RecordSearch", "RSRecordSearchType", RecommendedIni, RSRecordSearchType);
        }

        /// <summary>
        /// Turns one INI value into T. Empty text returns the fallback unchanged, and any other
        /// text goes through Convert.ChangeType. For bool that accepts only True or False in any
        /// letter case, so a key written as 1 throws FormatException; for int, "0.5" throws too,
        /// while a double member takes it.
        /// </summary>
        private static T Read<T>(string section, string key, string file, T value)
        {
            string text = IniFile.IniReadValue(section, key, file);
            return text == "" ? value : (T)Convert.ChangeType(text, typeof(T));
        }

        /// <summary>
        /// 网站LOGO: the downloaded icon bytes as an image.
        /// </summary>
        public static BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            BitmapImage bmp = new BitmapImage();
            bmp.BeginInit();
            // OnLoad decodes the whole stream during EndInit, so the finished image no longer
            // needs the MemoryStream.
            bmp.CacheOption = BitmapCacheOption.OnLoad;
            bmp.StreamSource = new MemoryStream(byteArray);
            bmp.EndInit();
            return bmp;
        }

        /// <summary>
        /// 内核模式: the IE mode WebHaoie.exe renders in ("7000" for IE 7 ... "10000" for IE 10), the
        /// value the About window reads back.
        /// </summary>
        public void IEPatternSet(string mode)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.Default);
            // mode must be decimal digits: "9000" is stored as the DWORD 9000 under the value name
            // WebHaoie.exe, the process name the emulation applies to. Text such as "IE9" makes
            // Convert.ToInt32 throw before anything is written.
            key.SetValue("WebHaoie.exe", Convert.ToInt32(mode), RegistryValueKind.DWord);
            key.Close();
        }

        /// <summary>
        /// 设为默认浏览器: http links open in this program, in both places MainWindow.SkinLoaded
        /// checks (the http open command on XP, the user's choice HaoIe.URL on Windows 7).
        /// </summary>
        public void HaoIeReg()
        {
            // StartupPath has no trailing separator, hence the added backslash; %1 is left for the
            // shell to replace with the clicked link, giving "<folder>\Syvonia.exe" "%1".
            string command = string.Format("\"{0}\" \"%1\"", System.Windows.Forms.Application.StartupPath + "\\Syvonia.exe");
            // An empty value name sets the key's default value, which is the command the shell
            // runs for the http class.
            Registry.ClassesRoot.CreateSubKey("http\\shell\\open\\command", RegistryKeyPermissionCheck.Default).SetValue("", command);
            // Defines the per-user ProgID HaoIe.URL with the same command; the UserChoice entry on
            // the next line names this ProgID for http, so the two writes belong together.
            Registry.CurrentUser.CreateSubKey(@"Software\Classes\HaoIe.URL\shell\open\command", RegistryKeyPermissionCheck.Default).SetValue("", command);
            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice", RegistryKeyPermissionCheck.Default).SetValue("Progid", "HaoIe.URL");
        }
    }
}
