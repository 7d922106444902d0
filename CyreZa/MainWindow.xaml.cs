/*
 * Runs a tabbed browser shell in which each tab's page runs in a separate WebHaoie.exe process
 * whose window is reparented into this one. A skin assembly, loaded by reflection, supplies the
 * visible controls and a Register type; the window calls Register's static methods to add and lay
 * out tabs, and reads its static fields for the active tab id and the border size. The window and
 * the page processes share data through named shared-memory blocks, whose names are a process id
 * plus a suffix. They also exchange WM_COPYDATA and WM_SETTEXT messages: page processes send
 * comma-separated commands that WndProc hands to HaoieOrder, and the window sends commands back by
 * setting the text of a handle that each page process publishes. A second launch with an argument
 * finds the running window through the HaoieHandle block, forwards the argument as an XBQ command
 * and exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using ShareMemLib;
using System.Data;

using System.Windows.Input;

using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Diagnostics;
using Excavate;
using System.Web;
using DataDispose;
using System.Data.Odbc;
using HaoieLog;

namespace CyreZa
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// WM_COPYDATA carries command strings from other processes into WndProc, and WM_SETTEXT
        /// carries commands and addresses out to page-process windows.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;
        private const int WM_SETTEXT = 0x000C;

        public int i_Height;//可用高度
        public int i_Width;//可用宽度

        /// <summary>
        /// Settings read in the constructor; the window updates its size, position and maximized
        /// flag here as they change, and Window_Closing writes them to Conf\Configure.ini.
        /// </summary>
        public Conf con = new Conf();
        /// <summary>
        /// The skin assembly; its Register type is looked up by name at each use, for methods and
        /// for static fields such as WebId and SkinCheekSize.
        /// </summary>
        public Assembly Controls;
        /// <summary>
        /// Root control created from the skin; named elements such as grid, URL_Text, and Tag_Text
        /// or WebLogo followed by a tab id, are found through uc.FindName.
        /// </summary>
        public UserControl uc;
        /// <summary>
        /// The code calls Init with a block name before each Read or WriteDa on this single
        /// instance, so every read or write relies on the name given to the latest Init; keep each
        /// Init directly before its read or write.
        /// </summary>
        private ShareMem shareMem = new ShareMem();

        
        /// <summary>
        /// Most recently started page process; Window_SizeChanged only repositions the active tab
        /// once this has been set.
        /// </summary>
        private Process webProcess;
        /// <summary>
        /// This process id is the first argument passed to each page process, and it prefixes the
        /// names of the geometry and handle blocks that the window writes, so those names differ
        /// between running instances.
        /// </summary>
        private int ThisID = Process.GetCurrentProcess().Id;
        /// <summary>
        /// Closed tags: TagClose appends them and WEBCX takes them from the end, so the last closed
        /// tag is reopened first.
        /// </summary>
        public List<TagClass> historyList = new List<TagClass>();
        /// <summary>
        /// Holds the latest favicon download thread; each SYWDJZWC command replaces it.
        /// </summary>
        private Thread logoThread;
        /// <summary>
        /// Cleared at the end of the first SkinLoaded, so the initial tab, the default-browser
        /// check and the Update.exe start happen once per run.
        /// </summary>
        private bool initialStart = true;//首次启动窗口


        /// <summary>
        /// Window_StateChanged resets resizeBorder and frameBorder for the window state and OS, and
        /// both enter every calculation of page-window position and size.
        /// </summary>
        private int resizeBorder = 6;//主窗体大小调整时可拖拽的外边框的宽度
        private int frameBorder;

        //设置父窗口
        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hChild, IntPtr hParent);

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        //移动子窗口
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool MoveWindow(IntPtr hwnd, int x, int y, int cx, int cy, bool repaint);

        [DllImport("user32")]
        private static extern int SetForegroundWindow(IntPtr hwnd);

       

        //使用WIN32 SendMessage操作
        [DllImport("User32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, string lParam);

        /// <summary>
        /// The nCmdShow values used in this class are the Win32 constants 0 (hide), 5 (show) and 9
        /// (restore).
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Nonzero means the window is minimized; the constructor compares the result with 1 to
        /// choose restore over show.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "IsIconic")]
        public static extern int IsIconic(IntPtr hWnd);

        //使用WIN32 SendMessage 传参
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref CopyDataStruct lParam);

        /// <summary>
        /// Matches the Win32 COPYDATASTRUCT layout; lpData is marshalled as a null-terminated ANSI
        /// string, which is why SendMessageByProcess sets cbData to the Encoding.Default byte count
        /// plus one.
        /// </summary>
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }


        /// <summary>
        /// Used by the dispatcher exception handler to record exceptions raised on the UI thread.
        /// </summary>
        private HaoieLog.Log log = new HaoieLog.Log();

        public MainWindow()
        {
            // Either forwards the launch argument to an already running window and exits, or reads
            // the configuration, loads the skin and restores the saved window bounds.
            InitializeComponent();
            //转到程序目录
            Directory.SetCurrentDirectory(System.Windows.Forms.Application.StartupPath);

            // The handler logs exceptions raised on the UI thread and marks them handled, so they
            // do not end the application.
            Application.Current.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(Current_DispatcherUnhandledException);

            string[] args = Environment.GetCommandLineArgs();//获得启动参数
            // Forwarding is tried only when there is a launch argument; without one, a new window
            // always starts.
            if (args.Length > 1)
            {
                //判断共享内存是否存在
                if (shareMem.Init("HaoieHandle", 65536) != 0) { MessageBox.Show("初始化Haoie窗口句柄"); }
                // The global HaoieHandle block holds a running window's handle as decimal text,
                // written by SkinLoaded and Window_Deactivated and cleared by EscHaoie; an empty
                // result means there is no window to forward to.
                string handle = GetShareMem();
                if (handle != "")
                {
                    SendMessageByProcess("XBQ," + args[1], (IntPtr)Convert.ToInt32(handle));
                    // A minimized window is restored (9) and any other is shown (5), and it is
                    // then brought to the foreground.
                    if (IsIconic((IntPtr)Convert.ToInt32(handle)) == 1) { ShowWindow((IntPtr)Convert.ToInt32(handle), 9); }
                    else { ShowWindow((IntPtr)Convert.ToInt32(handle), 5); }
                    SetForegroundWindow((IntPtr)Convert.ToInt32(handle));
                    // The process exits before it reads the configuration or loads the skin, so
                    // this second process never shows a window.
                    Environment.Exit(0);
                    return;
                }
            }

            con.ReadConfiguration();

            // The skin DLL name comes from the configuration; RegWindow receives this window and
            // RegConfigure receives the settings, so that skin code can call back into both.
            Controls = Assembly.LoadFrom("Skin\\" + con.SkinUrl + ".dll");
            Type register = Controls.GetType(Controls.GetName().Name + ".Controls.Register");
            MethodInfo method = register.GetMethod("RegWindow");
            method.Invoke(method, new object[] { this });

            method = register.GetMethod("RegConfigure");
            method.Invoke(method, new object[] { con });

            // The skin's root type is named after its assembly, followed by ".Skin".
            Object skin = Controls.CreateInstance(Controls.GetName().Name + ".Skin", true);
            uc = skin as UserControl;
            uc.Name = "uc";
            // NaN means Auto, so the skin control takes its size from the host panel t rather than
            // a fixed value.
            uc.Width = double.NaN;
            uc.Height = double.NaN;
            t.Children.Add(uc);
            // Registering the name makes "uc" resolvable in the window's namescope.
            this.RegisterName("uc", uc);

            // The saved maximized flag is applied before the saved bounds.
            if (con.WindowState) { this.WindowState = WindowState.Maximized; }

            this.Top = con.WindowTop;
            this.Left = con.WindowLeft;
            this.Width = con.WindowWidth;
            this.Height = con.WindowHeight;
        }


        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only the normal-state size is stored, so maximizing does not overwrite the size the
            // window restores to.
            if (this.WindowState == WindowState.Normal)
            {
                con.WindowWidth = (int)this.ActualWidth;
                con.WindowHeight = (int)this.ActualHeight;
            }

            // Publishes the page area as text under four blocks prefixed with ThisID (width,
            // height, top and left), using the same formulas as SetMoveWindow.
            if (shareMem.Init(ThisID + "HaoieWihe", 65536) != 0) { MessageBox.Show("初始化Haoie宽失败"); }
            shareMem.WriteDa((g.ActualWidth - resizeBorder * 2 - frameBorder * 2).ToString());

            if (shareMem.Init(ThisID + "HaoieHeigth", 65536) != 0) { MessageBox.Show("初始化Haoie高失败"); }
            shareMem.WriteDa((g.ActualHeight - (uc.FindName("grid") as Grid).ActualHeight - resizeBorder * 2).ToString());

            if (shareMem.Init(ThisID + "HaoieTop", 65536) != 0) { MessageBox.Show("初始化HaoieTop"); }
            shareMem.WriteDa(((uc.FindName("grid") as Grid).ActualHeight + GetSkinCheekSize() + resizeBorder).ToString());

            if (shareMem.Init(ThisID + "HaoieLeft", 65536) != 0) { MessageBox.Show("初始化HaoieLeft"); }
            shareMem.WriteDa((GetSkinCheekSize() + frameBorder + resizeBorder).ToString());


            // Nothing is repositioned until a first tab has been started.
            if (webProcess != null)
            {
                Type register = Controls.GetType(Controls.GetName().Name + ".Controls.Register");
                // The skin's static WebId holds the active tab id, which is a page process id as
                // text because TagAdd keys tags that way.
                string webID = register.GetField("WebId").GetValue(null).ToString();

                if (!TagClassList.tagList.ContainsKey(webID)) { return; }

                if (TagClassList.tagList[webID].WebProcess != null)
                {
                    // The block named after the page process id holds that process's window
                    // handle; an empty read means the handle has not been published yet.
                    if (shareMem.Init(TagClassList.tagList[webID].WebProcess.Id.ToString(), 65536) != 0) { MessageBox.Show("共享内存初始化失败"); }
                    if (GetShareMem() != "")
                    {
                        IntPtr hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                        SetMoveWindow(hHaoieWeb);

                    }
                }
            } 

        }


        #region 标签页管理


        /// <summary>
        /// 新建标签页
        /// </summary>
        /// <param name="url">参数</param>
        public void TagAdd(string url)
        {
            // The check ignores spaces and case, so "About: Blank" becomes ABOUT:BLANK and opens
            // no tab.
            if (url.Replace(" ", "").ToUpper() == "ABOUT:TABS" || url.Replace(" ", "").ToUpper() == "ABOUT:BLANK") 
            {
                return;
            }
            
            
            
            // Arguments are this process id and the quoted, normalized address; spaces are removed
            // after UrlStr, by which time search text has already been URL-encoded.
            webProcess = Process.Start("WebHaoie.exe", ThisID + " " + QuoteArgument(UrlStr(url).Replace(" ", "")));

            // The process id string is the key here and is also the tab id in the skin and in
            // shared-block names.
            TagClass tag = new TagClass();
            tag.WebID = webProcess.Id.ToString();
            tag.WebProcess = webProcess;
            // Placeholder title, replaced when a KSJZ or JZWC command arrives for this id.
            tag.WebTitle = "正在加载...";
            TagClassList.tagList.Add(webProcess.Id.ToString(), tag);

            Type register = Controls.GetType(Controls.GetName().Name + ".Controls.Register");
            // RegAddTag builds the tab visuals in the skin from the id, the placeholder title and
            // an empty Image.
            MethodInfo method = register.GetMethod("RegAddTag");
            method.Invoke(method, new object[] { webProcess.Id.ToString(), "正在加载...", new Image() });
    
        }



        /// <summary>
        /// Same as TagAdd(url), but the tab is created through RegAddTagJgg, which also receives
        /// index.
        /// </summary>
        public void TagAdd(string url, int index)
        {
            if (url.Replace(" ", "").ToUpper() == "ABOUT:TABS" || url.Replace(" ", "").ToUpper() == "ABOUT:BLANK") 
            {
                return;
            }

            
            webProcess = Process.Start("WebHaoie.exe", ThisID + " " + QuoteArgument(UrlStr(url).Replace(" ", "")));

            TagClass tag = new TagClass();
            tag.WebID = webProcess.Id.ToString();
            tag.WebProcess = webProcess;
            tag.WebTitle = "正在加载...";
            TagClassList.tagList.Add(webProcess.Id.ToString(), tag);

            Type register = Controls.GetType(Controls.GetName().Name + ".Controls.Register");
            MethodInfo method = register.GetMethod("RegAddTagJgg");
            method.Invoke(method, new object[] { webProcess.Id.ToString(), "正在加载...", new Image(), index });
        }

        /// <summary>
        /// Wraps arg in double quotes using the Windows command-line escaping rules. Backslashes
        /// are counted and written only once the next character is known: before a quote they are
        /// doubled and one more is added, before any other character they are kept as they are, and
        /// at the end they are doubled so the closing quote stays a quote. For example, a\"b
        /// becomes "a\\\"b" and C:\d\ becomes "C:\d\\".
        /// </summary>
        private static string QuoteArgument(string arg)
        {
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in arg)
            {
                // Backslashes are held back until the next character decides how many to write.
                if (c == '\\') { backslashes++; continue; }
                if (c == '"') { sb.Append('\\', backslashes * 2 + 1); }
                else { sb.Append('\\', backslashes); }
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        #endregion

        #region 标签收藏设置

        /// <summary>
        /// 将备注链接传给res
        /// </summary>
        /// <param name="webId">WebId</param>
        /// <param name="url">url</param>
        public void TagFavoritesConnection(string webId, string url)
        {
            // The page process publishes a handle under its process id plus "webUrl"; setting that
            // window's text with WM_SETTEXT passes it the address.
            if (TagClassList.tagList[webId].WebProcess != null)
            {
                if (shareMem.Init(TagClassList.tagList[webId].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                IntPtr hHaoieWeb;
                if (GetShareMem() != "")
                {
                    hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, url);
                }
            }
        }



        #endregion

        #region 标签页事件

        #region 标签添加连接

        /// <summary>
        /// 标签已Active
        /// </summary>
        /// <param name="webId">标签Id</param>
        public void TagActive(string webId)
        {
            //有可能发生并不从new出发
            if (!TagClassList.tagList.ContainsKey(webId)) { return; }

            // Reads the tab's handle, makes it a child of this window, places it in the page area,
            // brings it forward and restores it, then records webId in ThisID+"webID".
            if (TagClassList.tagList[webId].WebProcess != null)
            {
                if (shareMem.Init(TagClassList.tagList[webId].WebProcess.Id.ToString(), 65536) != 0) { MessageBox.Show("初始化HaoieWeb句柄"); }
                IntPtr hHaoieWeb = IntPtr.Zero;
                // If the page process has not published its handle, the tab is not shown.
                if (GetShareMem() == "") { return; }

                hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());

                // As a child, the page window moves with the main window; CollapsedTag reverses
                // this by passing IntPtr.Zero as the parent.
                SetParent(hHaoieWeb, new WindowInteropHelper(this).Handle);
                SetMoveWindow(hHaoieWeb);
                SetForegroundWindow(hHaoieWeb);
                ShowWindow(hHaoieWeb, 9);

                if (shareMem.Init(ThisID + "webID", 65536) != 0) { MessageBox.Show("初始化webID"); }
                shareMem.WriteDa(webId);
            }
        }

        #endregion

        #region 标签页关闭

        public void TagClose(string webId)
        {

            // A fresh TagClass collects a snapshot for the closed-tag list, because the original
            // entry is removed below.
            TagClass tag = new TagClass();

            if (!TagClassList.tagList.ContainsKey(webId)) { return; }

            // The title is URL-decoded as UTF-8 because GetShareMem decodes only ASCII; the
            // address comes from the id+"TagWebUrl" block.
            if (shareMem.Init(webId + "TagWebText", 65536) != 0) { MessageBox.Show("初始化WebText"); }
            tag.WebTitle =HttpUtility.UrlDecode( GetShareMem(),UTF8Encoding.GetEncoding("UTF-8"));

            if (shareMem.Init(webId + "TagWebUrl", 65536) != 0) { MessageBox.Show("初始化WebUrl"); }
            tag.WebUrl = GetShareMem();

            if (TagClassList.tagList[webId].WebProcess != null)
            {
                TagClassList.tagList[webId].WebProcess.Kill();
            }
            
            // The logo is copied before Remove, while the entry still exists.
            tag.WebLogo = TagClassList.tagList[webId].WebLogo;
            TagClassList.tagList.Remove(webId);




            // An empty title falls back to the address; a tag with no address is not kept, so
            // WEBCX never reopens an empty address.
            if (tag.WebTitle == "") { tag.WebTitle = tag.WebUrl; }
            if (tag.WebUrl != "") { historyList.Add(tag); }

            // Each block name the tab used (the bare id holding the handle, plus webUrl, WebLogo,
            // TagWebUrl and TagWebText) is opened and then closed.
            if (shareMem.Init(webId, 65536) != 0) { MessageBox.Show("初始化Haoie宽失败"); }
            shareMem.Close();
            if (shareMem.Init(webId, 65536) != 0) { MessageBox.Show("共享内存初始化失败"); }
            shareMem.Close();

            if (shareMem.Init(webId + "webUrl", 65536) != 0) { MessageBox.Show("共享内存初始化失败"); }
            shareMem.Close();
            if (shareMem.Init(webId + "WebLogo", 65536) != 0) { MessageBox.Show("初始化WebUrl"); }
            shareMem.Close();
            if (shareMem.Init(webId + "TagWebUrl", 65536) != 0) { MessageBox.Show("初始化WebUrl"); }
            shareMem.Close();
            if (shareMem.Init(webId + "TagWebText", 65536) != 0) { MessageBox.Show("初始化WebText"); }
            shareMem.Close();
        }
        #endregion

        #endregion


        #region 启动与退出

        public void EscHaoie()
        {
            // Clearing the global HaoieHandle makes a later launch with an argument read an empty
            // value and start its own window instead of forwarding.
            if (shareMem.Init("HaoieHandle", 65536) != 0) { MessageBox.Show("初始化Haoie窗口句柄"); }
            shareMem.WriteDa("");
            shareMem.Close();
            // Close runs Window_Closing, which saves settings, stops the page processes and exits.
            Close();
            this.Hide();
        }

        /// <summary>
        /// The hook is added once the window has an HWND, so WndProc receives WM_COPYDATA commands
        /// from other processes.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (PresentationSource.FromVisual(this) as HwndSource).AddHook(WndProc);
        }


        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Setting Handled keeps the dispatcher running after the logged exception.
            log.WriteDebuglog(e); 
            e.Handled = true;
        }

        public void SkinLoaded()
        {
            // Publishes the page-area geometry and the window handle, and on the first call opens
            // the initial tab, checks the default browser and starts Update.exe.
            if (shareMem.Init(ThisID + "HaoieWihe", 65536) != 0) { MessageBox.Show("初始化Haoie宽失败"); }
            shareMem.WriteDa((g.ActualWidth - resizeBorder * 2 - frameBorder * 2).ToString());

            if (shareMem.Init(ThisID + "HaoieHeigth", 65536) != 0) { MessageBox.Show("初始化Haoie高失败"); }
            shareMem.WriteDa((g.ActualHeight - (uc.FindName("grid") as Grid).ActualHeight - resizeBorder * 2).ToString());

            if (shareMem.Init(ThisID + "HaoieTop", 65536) != 0) { MessageBox.Show("初始化HaoieTop"); }
            shareMem.WriteDa(((uc.FindName("grid") as Grid).ActualHeight + GetSkinCheekSize() + resizeBorder).ToString());

            if (shareMem.Init(ThisID + "HaoieLeft", 65536) != 0) { MessageBox.Show("初始化HaoieLeft"); }
            shareMem.WriteDa((GetSkinCheekSize() + frameBorder + resizeBorder).ToString());

            // The handle is written under this process's prefix and under the global name that a
            // later launch's constructor reads.
            if (shareMem.Init(ThisID + "HaoieHandle", 65536) != 0) { MessageBox.Show("初始化Haoie主窗口句柄失败"); }
            shareMem.WriteDa(new WindowInteropHelper(this).Handle.ToString());

            if (shareMem.Init("HaoieHandle", 65536) != 0) { MessageBox.Show("初始化Haoie窗口句柄"); }
            shareMem.WriteDa(new WindowInteropHelper(this).Handle.ToString());


            if (initialStart)
            {
                string[] args = Environment.GetCommandLineArgs();//获得启动参数
                // The first tab comes from the first command-line argument, or from the configured
                // home page when there is none.
                if (args.Length > 1) { TagAdd(args[1]); }
                else { TagAdd(con.Home); }

                // On XP the default http handler is read from HKCR http\shell\open\command and
                // compared with the quoted Syvonia.exe path plus "%1"; for C:\App that is
                // "C:\App\Syvonia.exe" "%1".
                if (Environment.OSVersion.Version.Major == 5)//如果是XP
                {
                    RegistryKey key = Registry.ClassesRoot.CreateSubKey("http\\shell\\open\\command", RegistryKeyPermissionCheck.Default);
                    // The skin's OpenDefaultIe runs only when this program is not the handler and
                    // HaoieStartupIE is on.
                    if (key.GetValue("").ToString() != string.Format("\"{0}\" \"%1\"", System.Windows.Forms.Application.StartupPath + "\\Syvonia.exe") && con.HaoieStartupIE)
                    {
                        Type register = Controls.GetType(Controls.GetName().Name + ".Controls.Register");
                        MethodInfo method = register.GetMethod("OpenDefaultIe");
                        method.Invoke(method, new object[] { });
                    }
                    key.Close();
                }
                else if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1)//如果是WIN7
                {
                    // On Windows 7 (6.1) the per-user UserChoice Progid is compared with
                    // HaoIe.URL; on other versions no check is made.
                    RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice", RegistryKeyPermissionCheck.Default);
                    //没有选过默认浏览器时Progid不存在，按不是本程序处理
                    if (Convert.ToString(key.GetValue("Progid")) != "HaoIe.URL" && con.HaoieStartupIE)
                    {
                        Type register = Controls.GetType(Controls.GetName().Name + ".Controls.Register");
                        MethodInfo method = register.GetMethod("OpenDefaultIe");
                        method.Invoke(method, new object[] { });
                    }
                    key.Close();
                }

                // Update.exe is started once per run, from the program folder.
                Process.Start("Update.exe");

                initialStart = false;
            }


            // The first run registers the user; later runs record a daily run with
            // RegisterType.Run.
            if (con.TheFirstRun)
            {
                User haoieUser = new User();
                haoieUser.UserRegisterAdd();
            }
            else
            {
                User user = new User();
                user.UserDayRegister(RegisterType.Run);//记录用户启动次数
            }

            // Applies the margins and border widths for the current window state and OS.
            Window_StateChanged(null, null);
        }

        #endregion

        #region 主窗口事件

        private void BaseWindow_LocationChanged(object sender, EventArgs e)
        {
            // The skin's History type exposes its window through the static histry field; moving
            // the main window hides it if it is visible.
            Type history = Controls.GetType(Controls.GetName().Name + ".DraviRix.History");
            System.Windows.Window histry = history.GetField("histry").GetValue(null) as System.Windows.Window;

            if ((histry != null) && (histry.Visibility == Visibility.Visible))
            {
                histry.Visibility = Visibility.Hidden;
            }

            // The position is stored on every move and saved to the INI file in Window_Closing.
            con.WindowTop = (int)this.Top;
            con.WindowLeft = (int)this.Left;
        }

        private string GetShareMem()
        {
            // Reads the block named by the latest Init. The first four bytes give a length, and
            // that many ASCII characters are decoded from offset 4; a nonzero Read result gives
            // "".
            Byte[] buffer = new byte[65535];
            int result = shareMem.Read(ref buffer, 0, 65534);
            if (result == 0)
            {
                // For example, bytes 5,0,0,0 followed by "12345" give length 5 and return "12345".
                int length = Convert.ToInt32(buffer[0]) + Convert.ToInt32(buffer[1]) * 256 + Convert.ToInt32(buffer[2]) * 256 + Convert.ToInt32(buffer[3]) * 256;
                return Encoding.ASCII.GetString(buffer, 4, length);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 隐藏标签
        /// </summary>
        /// <param name="webId">标签Id</param>
        public void CollapsedTag(string webId)
        {
            // Hides the tab's page window (0) and detaches it from the main window by setting its
            // parent to IntPtr.Zero.
            if (!TagClassList.tagList.ContainsKey(webId)) { return; }

            if (TagClassList.tagList[webId].WebProcess != null)
            {
                if (shareMem.Init(TagClassList.tagList[webId].WebProcess.Id.ToString(), 65536) != 0) { MessageBox.Show("初始共享内存"); }
                if (GetShareMem() == "") { return; }

                // The handle is read twice from the same block, which the latest Init still names.
                ShowWindow((IntPtr)Convert.ToInt32(GetShareMem()), 0);
                SetParent((IntPtr)Convert.ToInt32(GetShareMem()), IntPtr.Zero);
            }
            
        }

        /// <summary>
        /// 改变标签页高度
        /// </summary>
        /// <param name="height">高度</param>
        public void SetTagHeight(int height)
        {
            // Moves every page window below a tab bar of the given height, then publishes that
            // height under ThisID+"HaoieGrid".
            foreach (TagClass tag in TagClassList.tagList.Values)
            {
                if (tag.WebProcess != null)
                {
                    if (shareMem.Init(tag.WebProcess.Id.ToString(), 65536) != 0) { MessageBox.Show("初始化Haoie标签窗口"); }
                    //标签进程还没写入窗口句柄时跳过
                    string hWeb = GetShareMem();
                    // Processes that have not written a handle yet are skipped.
                    if (hWeb != "")
                    {
                        SetMoveWindow((IntPtr)Convert.ToInt32(hWeb), height);
                    }
                }
            }
            if (shareMem.Init(ThisID + "HaoieGrid", 65536) != 0) { MessageBox.Show("初始化Haoie皮肤高"); }
            shareMem.WriteDa(height.ToString());
        }

        #endregion

        

        //接收WEB进程下载网站logo的内容
        private void DownloadLogo(object fileUrl)
        {
            // Runs on logoThread. The message is "id,title...,x" followed by the 【HAOZHILING】
            // marker and then the page address; the text before the marker supplies the tab id and
            // the title.
            string message = fileUrl.ToString();
            //截取第一个字符串为标签Id和网页标题
            string tagWeb = message.Substring(0, message.IndexOf("【HAOZHILING】"));
            string[] tags = tagWeb.Split(new char[] { ',' });
            string webUrl = "";

            // The title is every field except the first and the last, rejoined with commas:
            // "7,Foo,Bar,x" gives "Foo,Bar", and "7,Foo" gives "Foo".
            if (tags.Length > 2)
            {
                for (int i = 1; i < tags.Length - 1; i++)
                {
                    webUrl += tags[i] + ",";
                }
                webUrl = webUrl.Substring(0, webUrl.Length - 1);
            }
            else { webUrl = tags[1]; }

            //截取第二个字符串为下载时访问的地址，用于保存记录
            string url = message.Substring(message.IndexOf("【HAOZHILING】") + 12);
            string logoUrl = "http://" + new Uri(url).Host.ToString() + "/favicon.ico";

            // An empty title falls back to the page address.
            if (webUrl == "") { webUrl = url; }

            // CheckUri makes a full request first; the file is downloaded only if that request
            // succeeds, otherwise null selects the default logo.
            if (CheckUri(logoUrl))
            {
                byte[] file = Download.DownloadFile(logoUrl);
                TagLogoDelegate setLogo = new TagLogoDelegate(SetTagLogo);
                // The UI update is queued on the dispatcher with BeginInvoke, because WPF elements
                // can only be changed on their own thread.
                this.Dispatcher.BeginInvoke(setLogo, new object[] { tags[0], webUrl, url, file });
            }
            else
            {
                TagLogoDelegate setLogo = new TagLogoDelegate(SetTagLogo);
                this.Dispatcher.BeginInvoke(setLogo, new object[] { tags[0], webUrl, url, null });
            }
        }
        ///主线程执行
        private delegate void TagLogoDelegate(string webId, string title, string url, byte[] file);
        private void SetTagLogo(string webId, string title, string url, byte[] file)
        {
            // A tab closed before the download ends has no image, so nothing is set and no history
            // entry is added.
            Image logo = uc.FindName("WebLogo" + webId) as Image;
            if (logo == null) { return; }

            if (file != null)
            {
                logo.Source = Conf.ByteArrayToBitmapImage(file);
                // Adds a history record with the title, the address and the logo bytes.
                DataHistory.AddHistory(title, url, file);
            }
            else
            {
                logo.Source = new BitmapImage(new Uri("../Images/WebLogo.png", UriKind.RelativeOrAbsolute));
                DataHistory.AddHistory(title, url, null);
            }

            // Keeps the TagClass logo in step with the tab image; TagClose copies this logo into
            // the closed-tag list.
            if (TagClassList.tagList.ContainsKey(webId)){TagClassList.tagList[webId].WebLogo.Source = logo.Source;} 

        }

        //接收其他进程发来的指令
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // lpData is split on commas, and every field after the first is rejoined into the
            // value: "JZWC,7,A,B" gives key JZWC and value "7,A,B". A message with a single field
            // gives a null value.
            if (msg == WM_COPYDATA)
            {
                CopyDataStruct cds = (CopyDataStruct)Marshal.PtrToStructure(lParam, typeof(CopyDataStruct));
                string[] orders = cds.lpData.Split(new char[] { ',' });
                if (orders.Length > 2)
                {
                    for (int i = 2; i < orders.Length; i++) { orders[1] = orders[1] + "," + orders[i]; }
                }
                HaoieOrder(orders[0], orders.Length >= 2 ? orders[1] : null);
            }
            return hwnd;
        }

        public static void SendMessageByProcess(string strMsg, IntPtr hwnd)
        {
            // A zero handle sends nothing.
            if (hwnd == IntPtr.Zero) { return; }
            if (hwnd != IntPtr.Zero)
            {
                CopyDataStruct cd;
                cd.dwData = IntPtr.Zero;
                cd.lpData = strMsg;
                // cbData counts the ANSI bytes plus one for the terminator, so "XBQ,a" gives 6.
                cd.cbData = Encoding.Default.GetBytes(strMsg).Length + 1;
                SendMessage(hwnd, WM_COPYDATA, 0, ref cd);
            }
        }


            //主窗口指令
        public void HaoieOrder(string key, string value)
        {
            // Dispatches commands from WndProc; key is the first comma field and value is the
            // rest. Keys with no case are ignored.
            string[] parts;
            switch (key)
            {
                case "JZWC":

                    string[] TagInfo = value.Split(new char[] { ',' });
                    string tagText = "";
                    // With more than three fields the middle fields are joined; with three or
                    // fewer the title is field 1.
                    if (TagInfo.Length > 3)
                    {
                        for (int i = 1; i < TagInfo.Length - 1; i++) { tagText += TagInfo[i] + ","; }
                        tagText = tagText.Substring(0, tagText.Length - 1);
                    }
                    else { tagText = TagInfo[1]; }

                    Type register = Controls.GetType(Controls.GetName().Name + ".Controls.Register");
                    string webId = register.GetField("WebId").GetValue(null).ToString();

                    // The address box changes only when the message is for the active tab, the one
                    // named by the skin's WebId.
                    if (TagInfo[0] == webId) {(uc.FindName("URL_Text") as TextBox).Text = TagInfo[TagInfo.Length - 1];}

                    // An empty title shows the address instead.
                    if (tagText != "") { (uc.FindName("Tag_Text" + TagInfo[0]) as TextBlock).Text = tagText; }
                    else { (uc.FindName("Tag_Text" + TagInfo[0]) as TextBlock).Text = TagInfo[TagInfo.Length - 1]; }

                    TagClassList.tagList[TagInfo[0]].WebTitle = (uc.FindName("Tag_Text" + TagInfo[0]) as TextBlock).Text ;
                    TagClassList.tagList[TagInfo[0]].WebUrl = TagInfo[TagInfo.Length - 1];

                    return;

                //显示网页LOGO
                case "SYWDJZWC":

                    // SYWDJZWC starts the favicon download on a background thread, so the network
                    // request does not block the UI.
                    logoThread = new Thread(new System.Threading.ParameterizedThreadStart(DownloadLogo));
                    logoThread.IsBackground = true;
                    logoThread.Start(value);

                    return;

                // KSJZ parses the value like JZWC, and also sets the tab tooltip, stores the
                // address in Uid and, for the active tab, copies the tab logo to the address-bar
                // logo.
                case "KSJZ":

                    string[] TagInfo1 = value.Split(new char[] { ',' });
                    string tagText1 = "";
                    if (TagInfo1.Length > 3)
                    {
                        for (int i = 1; i < TagInfo1.Length - 1; i++) { tagText1 += TagInfo1[i] + ","; }
                        tagText1 = tagText1.Substring(0, tagText1.Length - 1);
                    }
                    else { tagText1 = TagInfo1[1]; }

                    TextBlock titleBlock = uc.FindName("Tag_Text" + TagInfo1[0]) as TextBlock;
                    if (tagText1 != "") { titleBlock.Text = tagText1; }
                    else { titleBlock.Text = TagInfo1[TagInfo1.Length - 1]; }

                    TagClassList.tagList[TagInfo1[0]].WebTitle = titleBlock.Text;

                    Image logo = uc.FindName("WebLogo" + TagInfo1[0]) as Image;
                    Border tagBorder = uc.FindName("TagOuter_Bor" + TagInfo1[0]) as Border; 
                    
                    tagBorder.ToolTip = tagText1;
                    // Uid holds the tab's current address.
                    titleBlock.Uid = TagInfo1[TagInfo1.Length - 1];

                    TagClassList.tagList[TagInfo1[0]].WebUrl = TagInfo1[TagInfo1.Length - 1];

                    register = Controls.GetType(Controls.GetName().Name + ".Controls.Register");
                    webId = register.GetField("WebId").GetValue(null).ToString();

                    if (TagInfo1[0] == webId)
                    {
                        (uc.FindName("URLLogo") as Image).Source = logo.Source;
                        (uc.FindName("URL_Text") as TextBox).Text = TagInfo1[TagInfo1.Length - 1];
                    }

                    return;

                // XBQ opens a new tab with the value; the constructor of a second launch sends
                // this key.
                case "XBQ":
                    TagAdd(value);
                    return;

                // This key and the similar cases below send the key itself as text to the handle
                // under the tab's process id plus "webUrl"; value is the tab id.
                case "BCWY":
                    if (shareMem.Init(TagClassList.tagList[value].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                    IntPtr hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, key);
                    return;
                case "DYSZ":
                    if (shareMem.Init(TagClassList.tagList[value].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                    hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, key);
                    return;
                case "DYYL":
                    if (shareMem.Init(TagClassList.tagList[value].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                    hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, key);
                    return;
                case "DYWY":
                    if (shareMem.Init(TagClassList.tagList[value].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                    hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, key);
                    return;
                case "WYSX":
                    if (shareMem.Init(TagClassList.tagList[value].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                    hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, key);
                    return;
                // JHZCK only activates the main window.
                case "JHZCK": this.Activate(); return;

                case "WEBHT":
                    if (shareMem.Init(TagClassList.tagList[value].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                    hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, key);
                    return;
                case "WEBQJ":
                    if (shareMem.Init(TagClassList.tagList[value].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                    hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, key);
                    return;
                case "WEBFW":
                    parts = value.Split(new char[] { ',' }, 2);
                    if (shareMem.Init(TagClassList.tagList[parts[0]].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                    hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, parts[1]);
                    return;
                case "WEBSX":
                    if (shareMem.Init(TagClassList.tagList[value].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                    hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, key);
                    return;
                // WEBZY sends the configured home page instead of the key.
                case "WEBZY":
                    if (shareMem.Init(TagClassList.tagList[value].WebProcess.Id.ToString() + "webUrl", 65536) != 0) { MessageBox.Show("初始化webUrl失败"); }
                    hHaoieWeb = (IntPtr)Convert.ToInt32(GetShareMem());
                    SendMessage(hHaoieWeb, MainWindow.WM_SETTEXT, IntPtr.Zero, con.Home);
                    return;

                // WEBCX reopens the last closed tag and removes it from the list; with an empty
                // list it does nothing.
                case "WEBCX":
                    if (historyList.Count == 0) { return; }
                    TagAdd(historyList[historyList.Count - 1].WebUrl);
                    historyList.RemoveAt(historyList.Count - 1);
                    return;

                // TagJDT value is "maximum,value", for example "100,40".
                case "TagJDT":
                    string[] progress = value.Split(new char[] { ',' });
                    (uc.FindName("WebTagProgressBar") as System.Windows.Controls.ProgressBar).Maximum = Convert.ToDouble(progress[0]);
                    (uc.FindName("WebTagProgressBar") as System.Windows.Controls.ProgressBar).Value = Convert.ToDouble(progress[1]);
                    return;

                // YCLSCD does the same as a mouse-down: it hides the history window and focuses
                // JD_Text.
                case "YCLSCD":
                    Window_MouseDown(null, null);
                    return;

            }


        }



        /// <summary>
        /// 重绘标签位置大小
        /// </summary>
        /// <param name="webId"></param>
        public void ResetTabBar(string webId)
        {
            // Passes the whole tag collection and the id to the skin's ResetTabBar.
            Type register = Controls.GetType(Controls.GetName().Name + ".Controls.Register");
            MethodInfo method = register.GetMethod("ResetTabBar");
            method.Invoke(method, new object[] { TagClassList.tagList, webId });

        }


        /// <summary>
        /// 正式地址
        /// </summary>
        /// <param name="url">地址</param>
        /// <returns>正式地址</returns>
        public string UrlStr(string url)
        {


            try
            {

                //判断格式是否是：文件绝对路径
                if ((url.Contains("://") && !url.Contains("http://")) || url.Contains(":\\"))
                {
                }
                else
                {
                    //如果包含 . 但不包含 http:// 和 https:// 则补齐
                    if (url.Length > 2 && url.Contains(".") && (!url.Contains("http://")) && (!url.Contains("https://"))) { url = "http://" + url; }
                    //如果包含 . 或 http:// 都不包含，则认定为搜索关键字
                    else if ((!url.Contains("http://")) && (!url.Contains("https://")) && url != "about:Tabs") { url = String.Format("http://www.baidu.com/s?wd={0}&ie=utf-8&tn=PARTNER_ID", HttpUtility.UrlEncode(url, UTF8Encoding.GetEncoding("UTF-8"))); }
                }


                return url;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }


        }

        /// <summary>
        /// 地址检查是否可访问
        /// </summary>
        /// <param name="strUri">地址字符</param>
        /// <returns>可以访问则返回True</returns>
        public static bool CheckUri(string strUri)
        {

            // Makes a request and disposes the response; any exception, including one for an HTTP
            // error status, returns false.
            try
            {
                using (WebRequest.Create(strUri).GetResponse()) { }
                return true;
            }
            catch
            {
                return false;
            }
         
        }


        /// <summary>
        /// 关闭历史
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Hides the skin's history window if it is visible, then moves focus to JD_Text;
            // YCLSCD also calls this, with null arguments.
            Type history = Controls.GetType(Controls.GetName().Name + ".DraviRix.History");
            System.Windows.Window histry = history.GetField("histry").GetValue(null) as System.Windows.Window;

            if ((histry != null) && (histry.Visibility == Visibility.Visible))
            {
                histry.Visibility = Visibility.Hidden;
            }

            TextBox tb = uc.FindName("JD_Text") as TextBox;
            tb.Focus();

            
        }

        #region 底层方法和事件
        private void Window_Deactivated(object sender, EventArgs e)
        {
            // Each time the window loses activation, the global HaoieHandle is rewritten with this
            // window's handle.
            if (shareMem.Init("HaoieHandle", 65536) != 0) { MessageBox.Show("初始化Haoie窗口句柄"); }
            shareMem.WriteDa(new WindowInteropHelper(this).Handle.ToString());
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            //保存WINDOW 信息
            IniFile.IniWriteValue("Configure", "WindowState", con.WindowState.ToString(), "Conf\\Configure.ini");
            IniFile.IniWriteValue("Configure", "WindowTop", con.WindowTop.ToString(), "Conf\\Configure.ini");
            IniFile.IniWriteValue("Configure", "WindowLeft", con.WindowLeft.ToString(), "Conf\\Configure.ini");
            IniFile.IniWriteValue("Configure", "WindowWidth", con.WindowWidth.ToString(), "Conf\\Configure.ini");
            IniFile.IniWriteValue("Configure", "WindowHeight", con.WindowHeight.ToString(), "Conf\\Configure.ini");

            // Page processes are separate processes, so each one with a process object is killed
            // here.
            foreach (TagClass tag in TagClassList.tagList.Values)
            {
                if (tag.WebProcess != null)
                {
                    tag.WebProcess.Kill();
                }
            }

            // Cancelling the close and calling Environment.Exit ends the process directly from
            // this handler.
            e.Cancel = true;
            Environment.Exit(0);
        }


        private void Window_StateChanged(object sender, EventArgs e)
        {
            // On XP a maximized window gets a 3-pixel margin, resizeBorder 3 and frameBorder 1; in
            // normal state all three are zero. The maximized flag is also recorded in con.
            if (Environment.OSVersion.Version.Major == 5)
            {
                if (this.WindowState != WindowState.Maximized)
                {
                    con.WindowState = false;
                    uc.Margin = new Thickness(0);
                    resizeBorder = 0;
                    frameBorder = 0;
                }
                else
                {
                    con.WindowState = true;
                    resizeBorder = 3;
                    frameBorder = 1;
                    uc.Margin = new Thickness(3, 3, 3,0);
                }
            }

            #region WIN7
            // On other OS versions a maximized window uses 6 instead of 3; these values feed
            // SetMoveWindow and the published geometry.
            if (Environment.OSVersion.Version.Major != 5)
            {
                if (this.WindowState != WindowState.Maximized)
                {
                    con.WindowState = false;
                    uc.Margin = new Thickness(0);
                    resizeBorder = 0;
                    frameBorder = 0;
                }
                else
                {
                    con.WindowState = true;
                    uc.Margin = new Thickness(6, 6, 6,0);
                    resizeBorder = 6;
                    frameBorder = 1;
                }
            }
            #endregion

        }


        private int GetSkinCheekSize()
        {
            // The skin's SkinCheekSize is read again on each call and converted to int.
            Type register = Controls.GetType(Controls.GetName().Name + ".Controls.Register");
            return Convert.ToInt32(register.GetField("SkinCheekSize").GetValue(null));
        }

        #region 窗体调整XP FIX

        /// <summary>
        /// 移动位置
        /// </summary>
        /// <param name="hwnd">窗体句柄</param>
        private void SetMoveWindow(IntPtr hwnd)
        {
            // With SkinCheekSize 4, frameBorder 1, resizeBorder 6, g at 1000x700 and grid 80 high,
            // the window goes to x=11, y=90, width 986, height 608.
            MoveWindow(hwnd, GetSkinCheekSize() + frameBorder + resizeBorder, (int)(uc.FindName("grid") as Grid).ActualHeight + GetSkinCheekSize() + resizeBorder, (int)g.ActualWidth - resizeBorder * 2 - frameBorder * 2, (int)(g.ActualHeight - (uc.FindName("grid") as Grid).ActualHeight) - resizeBorder * 2, true);

        }

        /// <summary>
        /// Same placement, but with the given tab-bar height in place of grid.ActualHeight.
        /// </summary>
        private void SetMoveWindow(IntPtr hwnd, int height)
        {
            MoveWindow(hwnd, GetSkinCheekSize() + frameBorder + resizeBorder, height + GetSkinCheekSize() + resizeBorder, (int)g.ActualWidth - resizeBorder * 2 - frameBorder * 2, (int)(g.ActualHeight - height - resizeBorder * 2), true);
        }

        #endregion

        /// <summary>
        /// 增加标签
        /// </summary>
        /// <param name="tagText">标签文字</param>
        /// <param name="webID">进程ID</param>
        /// <param name="logo">LOGO</param>
        public void SetTag(string tagText, string webID, Image logo)
        {
            // Registers a tag for an existing id without starting a process, copying the logo
            // source and the title.
            TagClass tag = new TagClass();
            tag.WebID = webID;
            tag.WebLogo.Source = logo.Source;
            tag.WebTitle = tagText;

            TagClassList.tagList.Add(webID, tag);
        }


        #endregion

    }
}
