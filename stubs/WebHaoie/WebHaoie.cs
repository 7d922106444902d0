// Stand-in for WebHaoie.exe, the renderer the main program starts for each tab as
// `WebHaoie.exe <mainPid> "<url>"`; not the original program, and it renders no page. It shows the
// address it was given (and any address or order later sent to it by WM_SETTEXT), downloads the page
// only for its <title>, and writes what the main window reads from a renderer:
//   shared memory <pid>            its window handle (the main window parents, moves, shows, hides it)
//   shared memory <pid>webUrl      the handle of the window that takes WM_SETTEXT (the same window)
//   shared memory <pid>TagWebText  the page title, URL-encoded UTF-8
//   shared memory <pid>TagWebUrl   the page address
//   WM_COPYDATA to the window in <mainPid>HaoieHandle: KSJZ,<pid>,<title>,<url> when loading starts,
//   JZWC,<pid>,<title>,<url> when done, then SYWDJZWC,<pid>,<title>,<url>【HAOZHILING】<url> when the page
//   loaded (the main window fetches the site's icon and records the visit in History); TagJDT,100,<0 or
//   100> for the progress bar when loading starts and ends; JHZCK and YCLSCD when its window is clicked.
// An address without a scheme is read as http, as a renderer does.
// A new tab is not activated by the main window, so it puts itself into the main window at the place
// the main window shares (<mainPid>HaoieLeft, HaoieTop, HaoieWihe, HaoieHeigth).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ShareMemLib;

namespace WebHaoie
{
    public class WebForm : Form
    {
        private const int WM_COPYDATA = 0x004A;
        private const int WM_SETTEXT = 0x000C;

        //主窗口用 WM_SETTEXT 发来的指令（其余文字都是地址）
        private static readonly HashSet<string> Orders = new HashSet<string> { "BCWY", "DYSZ", "DYYL", "DYWY", "WYSX", "WEBHT", "WEBQJ", "WEBSX" };

        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr hChild, IntPtr hParent);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool MoveWindow(IntPtr hwnd, int x, int y, int cx, int cy, bool repaint);

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref CopyDataStruct lParam);

        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        private ShareMem MemDB = new ShareMem();
        private int ThisID = Process.GetCurrentProcess().Id;
        private string mainID;
        private string url;
        private Label page = new Label();

        public WebForm(string mainID, string url)
        {
            this.mainID = mainID;
            this.url = url;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            BackColor = Color.White;
            page.Dock = DockStyle.Fill;
            page.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(page);
            //页面被点击：主窗口激活自己、收起历史下拉
            page.Click += delegate { Send("JHZCK"); Send("YCLSCD"); };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetShareMem(ThisID.ToString(), Handle.ToString());
            SetShareMem(ThisID + "webUrl", Handle.ToString());

            IntPtr main = MainHandle();
            if (main != IntPtr.Zero)
            {
                SetParent(Handle, main);
                MoveWindow(Handle, MainValue("HaoieLeft"), MainValue("HaoieTop"), MainValue("HaoieWihe"), MainValue("HaoieHeigth"), true);
            }
            LoadPage(url);
        }

        //Form.Text 从不设置，所以每个 WM_SETTEXT 都是主窗口发来的地址或指令
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SETTEXT)
            {
                string text = Marshal.PtrToStringAuto(m.LParam);
                if (Orders.Contains(text)) { page.Text = url + "\n" + text; }
                else { LoadPage(text); }
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }

        private async void LoadPage(string address)
        {
            if (!Uri.TryCreate(address, UriKind.Absolute, out _)) { address = "http://" + address; }
            url = address;
            page.Text = address;
            Report("KSJZ", "");
            Send("TagJDT,100,0");

            string title = "";
            string error = "";
            try
            {
                using (WebClient web = new WebClient())
                {
                    Match m = Regex.Match(await web.DownloadStringTaskAsync(address), "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    title = Regex.Replace(WebUtility.HtmlDecode(m.Groups[1].Value), @"\s+", " ").Trim();
                }
            }
            catch (Exception e) { error = e.Message; }

            //加载期间又来了新地址
            if (address != url) { return; }
            page.Text = address + "\n" + (error != "" ? error : title);
            Report("JZWC", title);
            Send("TagJDT,100,100");
            //页面已加载：主窗口下载网站图标并记入历史（logoDownloadThread 的格式）
            if (error == "") { Send("SYWDJZWC," + ThisID + "," + title + "," + url + "【HAOZHILING】" + url); }
        }

        //写标题和地址，再告诉主窗口（HaoieOrder 的格式）
        private void Report(string order, string title)
        {
            SetShareMem(ThisID + "TagWebText", Uri.EscapeDataString(title));
            SetShareMem(ThisID + "TagWebUrl", url);

            Send(order + "," + ThisID + "," + title + "," + url);
        }

        private void Send(string text)
        {
            IntPtr main = MainHandle();
            if (main == IntPtr.Zero) { return; }
            CopyDataStruct cd;
            cd.dwData = IntPtr.Zero;
            cd.lpData = text;
            cd.cbData = Encoding.Default.GetBytes(cd.lpData).Length + 1;
            SendMessage(main, WM_COPYDATA, Handle, ref cd);
        }

        private IntPtr MainHandle()
        {
            string a = GetShareMem(mainID + "HaoieHandle");
            return a == "" ? IntPtr.Zero : (IntPtr)Convert.ToInt32(a);
        }

        private int MainValue(string name)
        {
            return (int)Convert.ToDouble(GetShareMem(mainID + name));
        }

        private string GetShareMem(string name)
        {
            byte[] a = new byte[65535];
            if (MemDB.Init(name, 65536) != 0 || MemDB.Read(ref a, 0, 65534) != 0) { return ""; }
            return Encoding.ASCII.GetString(a, 4, BitConverter.ToInt32(a, 0));
        }

        private void SetShareMem(string name, string text)
        {
            MemDB.Init(name, 65536);
            MemDB.WriteDa(text);
        }
    }

    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new WebForm(args[0], args[1]));
        }
    }
}
