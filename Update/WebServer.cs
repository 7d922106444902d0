/*
 * Downloads the files of a server-published version into a Temporary folder under the application
 * path, then installs them and exits the process. After construction, WCFVersion drives
 * everything: it gets the file list from the version web service, downloads each entry with HTTP
 * resume, and reports progress to WPF controls by queuing delegates on their dispatcher. Download
 * state such as the file index, the current file and the byte counts is written on the calling
 * thread and read later by those UI callbacks. Library updates are copied over the application
 * folder: silently after a timer sees the target process has exited, or after asking the user and
 * killing the processes. Installer packages are started instead.
 */
using Update.SyvoNiaVersion;
using Excavate.StatisticsWebWSDL;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Management;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Timers;
using System.Xml.XPath;
using Version = Update.SyvoNiaVersion.Version;

namespace Update
{
    /// <summary>
    /// 处理对应的文件与文件夹
    /// </summary>
    public class WebServer
    {
        /// <summary>
        /// Parameterless delegate used to queue UI refreshes through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void DownloadFiles();

        private int _Version1;
        private int _Version2;
        private int _Version3;
        private int _Version4;
        private string _AppPath;

        #region 服务器更新
        /// <summary>
        /// 需要更新 XML对象
        /// 主版本
        /// </summary>
        public int Version1
        {
            get { return _Version1; }
            set { _Version1 = value; }
        }
        /// <summary>
        /// 次版本
        /// </summary>
        public int Version2
        {
            get { return _Version2; }
            set { _Version2 = value; }
        }
        /// <summary>
        /// 修订号
        /// </summary>
        public int Version3
        {
            get { return _Version3; }
            set { _Version3 = value; }
        }
        /// <summary>
        /// 构建号
        /// </summary>
        public int Version4
        {
            get { return _Version4; }
            set { _Version4 = value; }
        }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string AppPath
        {
            get { return _AppPath; }
            set { _AppPath = value; }
        }
        #endregion

        #region 字段信息
        /// <summary>
        /// 进度条
        /// </summary>
        private ProgressBar _Progress;
        /// <summary>
        /// 进度条文本信息
        /// </summary>
        private TextBlock _ProgressText;
        /// <summary>
        /// 文件总长度 文本
        /// </summary>
        private TextBlock _OverallLength;
        /// <summary>
        /// 文件类型 文本
        /// </summary>
        private TextBlock _FilesType;
        /// <summary>
        /// 文件名称 文本
        /// </summary>
        private TextBlock _FilesName;
        /// <summary>
        /// 窗口构造函数
        /// </summary>
        private Window _window;
        /// <summary>
        /// 版本号 文本
        /// </summary>
        private TextBlock _VersionText;
        /// <summary>
        /// 一直存在的进度条
        /// </summary>
        private ProgressBar _OverallProgress;
        /// <summary>
        /// 总共要下载的列队
        /// </summary>
        private int _FileCount;
        /// <summary>
        /// 当前正在下载的列队
        /// </summary>
        private int _FileIndex;
        /// <summary>
        /// 当前正在下载的文件长度
        /// </summary>
        private long _FileOverallLength;
        /// <summary>
        /// 当前正在下载的长度
        /// </summary>
        private long _DownloadLength;
        /// <summary>
        /// 下载到本地路径
        /// </summary>
        private string _LocalFilePath;
        /// <summary>
        /// 版本号
        /// </summary>
        private Version version;
        /// <summary>
        /// Syvonia WSDL(服务器操作类)
        /// </summary>
        private SyvoNiaVersionClient versionClient = new SyvoNiaVersionClient();
        /// <summary>
        /// syvonia statistics
        /// </summary>
        private SyvoniaWSDL statistics = new SyvoniaWSDL();
        /// <summary>
        ///下载文件类 
        /// </summary>
        private FilePath currentFile;
        #endregion
        /// <summary>
        /// 时间进度条动态执行
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer(1000 * 60);
        /// <summary>
        /// 对象初始化
        /// </summary>
        /// <param name="ver">服务器XML获取的对象</param>
        /// <param name="AppPath">本地文件路径</param>
        /// <param name="Progress">时间进度条</param>
        /// <param name="ProgressText">进度条文本信息</param>
        /// <param name="OverallLength">文件总长度文本</param>
        /// <param name="FilesType">文件类型文本</param>
        /// <param name="FilesName">文件名称文本</param>
        public WebServer(Version ver, string AppPath, ProgressBar Progress, TextBlock ProgressText, TextBlock OverallLength, TextBlock FilesType, TextBlock FilesName, TextBlock VersionText, ProgressBar OverallProgress)
        {
            this.version = ver;
            this.AppPath = AppPath;
            this._Progress = Progress;
            this._ProgressText = ProgressText;
            this._OverallLength = OverallLength;
            this._FilesType = FilesType;
            this._FilesName = FilesName;
            this._VersionText = VersionText;
            this._OverallProgress = OverallProgress;
            // The progress bar must already be inside a window, because ShowFileInfo later calls
            // Show on the window found here.
            _window = System.Windows.Window.GetWindow(_Progress);
        }

        /// <summary>
        /// 获取服务器版本的文件列表
        /// </summary>
        public void WCFVersion()
        {
            if (version != null)
            {
                WCFFilePath(version, AppPath);
            }
            else
            {
                // Without a version the process ends at once with exit code 0, and nothing is
                // downloaded.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 获取服务器文件列表信息
        /// 版本路径
        /// </summary>
        /// <param name="version">版本对象</param>
        /// <param name="LocalFilePath">文件路径</param>
        public void WCFFilePath(Version version, string LocalFilePath)
        {


            FilePath[] files = versionClient.GetSyvoNiaVersionFilePath(version);
            // An empty or null list returns without prompting, copying or exiting.
            if (files == null || files.Length == 0)
            {
                return;
            }
            // _FileCount sets the overall bar's maximum; _FileIndex counts up from 1, so with 3
            // files the bar reads 1, 2, then 3.
            _FileCount = files.Length;



            foreach (FilePath file in files)
            {


                _FileIndex = _FileIndex + 1;
                currentFile = file;
                // Throws IOException before any folder is created when a server-supplied path
                // would leave Temporary, which ends the whole loop.
                CheckDownloadPath(LocalFilePath, currentFile.FilesPath, currentFile.FilesName);
                if (!Directory.Exists(LocalFilePath + "\\Temporary" + currentFile.FilesPath))
                {
                    Directory.CreateDirectory(LocalFilePath + "\\Temporary\\" + currentFile.FilesPath);
                
                    // Entries with an empty or null name only create their directory and download
                    // nothing.
                    if (currentFile.FilesName != "" && currentFile.FilesName != null)
                    {
                        FilesDownload(LocalFilePath, currentFile.FilesPath, currentFile.FilesName, version.VersionUrl +version.Version1+"."+version.Version2+"."+version.Version3+"."+version.Version4+ "\\");
                    }

                }
                else
                
                {
                    if (currentFile.FilesName != "" && currentFile.FilesName != null)
                    {
                        FilesDownload(LocalFilePath, currentFile.FilesPath, currentFile.FilesName, version.VersionUrl + version.Version1 + "." + version.Version2 + "." + version.Version3 + "." + version.Version4 + "\\");
                    }
                }

            }
                
            if(Directory.Exists(LocalFilePath+"\\Back"))
            {
                Directory.Delete(LocalFilePath + "Back", true);
            }

            // Silent mode shows no prompt and no window. Installation waits for the one-minute
            // timer to find the process gone.
            if(version.SilentUpdate)
            {
                _LocalFilePath = LocalFilePath;   
                //给Timer设定Elapsed（定时）事件   
                timer.Interval = 1000 * 60;//执行间隔时间,单位为毫秒; 这里实际间隔为1分钟 
                timer.AutoReset = true;//设置是执行一次（false）还是一直执行(true)；   
                timer.Enabled = true;//是否执行System.Timers.Timer.Elapsed事件；   
                // System.Timers callbacks run on thread-pool threads, not the UI thread.
                timer.Elapsed += new System.Timers.ElapsedEventHandler(DetectSyvoNiaExit);//到达时间的时候执行事件； 
            }
            else
            {
                // True means library files that are copied over the application folder
                // (ShowFileInfo labels them as such). False means an installer package.
                if (version.PacketType)
                {

                    // If no matching process is running, the downloaded files stay in Temporary
                    // and the user is told the update finishes at the next start.
                    if (Process.GetProcessesByName("Syvonia").Length > 0)
                    {
                        MessageBoxResult result = MessageBox.Show("HaoIE正在运行是否关闭进行" + String.Format("{0}.{1}.{2}.{3}", version.Version1, version.Version2, version.Version3, version.Version4) + "更新？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        if (result == MessageBoxResult.Yes)
                        {
                            Process[] processes = Process.GetProcessesByName("Syvonia");
                            if (processes.Length > 0)
                            {
                                for (int i = 0; i < processes.Length; i++)
                                {
                                    // Kill ends the process and Close releases this process's
                                    // handle to it.
                                    processes[i].Kill();
                                    processes[i].Close();
                                }
                                //Com组建为HaoIE的一个子线程还要将其关闭这样动态库才能生效
                                Process[] renderers = Process.GetProcessesByName("WebHaoie");

                                for (int i = 0; i < renderers.Length; i++)
                                {
                                    renderers[i].Kill();
                                    renderers[i].Close();
                                }


                            }

                            // Two-stage copy: Temporary into Back, delete Temporary, then Back
                            // over the application root. File.Copy overwrites existing files
                            // there.
                            if (!Directory.Exists(LocalFilePath + "Back"))
                            {
                                Directory.CreateDirectory(LocalFilePath + "Back");
                            }

                            CopyDir(LocalFilePath + "Temporary", LocalFilePath + "Back");
                            Directory.Delete(LocalFilePath + "Temporary", true);

                            System.Threading.Thread.Sleep(1000);//停止当前线程等待文件拷贝完成


                            CopyDir(LocalFilePath + "Back", LocalFilePath);
                            Directory.Delete(LocalFilePath + "Back", true);

                            string[] str = version.SQL.Split('~');

                            //修改版本号
                            IniFile.IniWriteValue("Configure", "Version", version.Version1 + "." + version.Version2 + "." + version.Version3 + "." + version.Version4, @"Conf\Configure.ini");

                            MessageBox.Show("更新完成！");
                            //重启
                            statistics.BrowseAdd(GetCpuID() + GetMacAddress(), GetSyvoNiaVersion(), "upgradeNum");
                            // Restarts the application before this updater exits.
                            Process.Start("Syvonia.exe");

                            Environment.Exit(0);
                            GC.Collect();//垃圾回收资源
                        }
                        else
                        {
                            // Declining leaves the downloaded files in Temporary.
                            MessageBox.Show("更新将在下次启动HaoIE时完成！");
                            Environment.Exit(0);//当前线程退出
                            GC.Collect();//垃圾回收资源
                        }
                    }
                    else
                    {
                        MessageBox.Show("更新将在下次启动HaoIE时完成！");
                        Environment.Exit(0);//当前线程退出
                        GC.Collect();//垃圾回收资源
                    }
                }
                else
                {
                    // Installer packages always prompt, whether or not the process is running.
                    MessageBoxResult result = MessageBox.Show("HaoIE正在运行是否关闭进行安装更新？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        Process[] processes = Process.GetProcessesByName("SyvoNia");
                        if (processes.Length > 0)
                        {
                            for (int i = 0; i < processes.Length; i++)
                            {
                                processes[i].Kill();
                                processes[i].Close();
                            }
                        }


                        // The installer path uses currentFile, which after the loop is the last
                        // list entry, so the installer must be the last file the server lists.
                        CopyDir(LocalFilePath + "Temporary", LocalFilePath + "Back");
                        Directory.Delete(LocalFilePath + "Temporary", true);
                        Process.Start(LocalFilePath + "Back\\" + currentFile.FilesPath + "\\" + currentFile.FilesName);
                    }
                    // Reached whether the user agreed or not.
                    Environment.Exit(0);
                    GC.Collect();//垃圾回收资源
                }
            }
        }

        /// <summary>
        /// 定时检测Haoie有没有退出，退出完成后再拷贝文件夹
        /// </summary>
        private void DetectSyvoNiaExit(object sender, System.Timers.ElapsedEventArgs e)
        {
           
            // Runs every minute until no matching process exists. It then performs the same copy
            // steps as the interactive branch, but starts nothing afterwards.
            if (Process.GetProcessesByName("Syvonia").Length <= 0)            
            {
                // Disabling the timer first stops further ticks from starting the copy again.
                timer.AutoReset = false;
                timer.Enabled = false;
                if (!Directory.Exists(_LocalFilePath + "Back"))
                {
                    Directory.CreateDirectory(_LocalFilePath + "Back");
                }

                CopyDir(_LocalFilePath + "Temporary", _LocalFilePath + "Back");
                Directory.Delete(_LocalFilePath + "Temporary", true);

                System.Threading.Thread.Sleep(1000);//停止当前线程等待文件拷贝完成


                CopyDir(_LocalFilePath + "Back", _LocalFilePath);
                Directory.Delete(_LocalFilePath + "Back", true);
                //修改版本号
                IniFile.IniWriteValue("Configure", "Version", version.Version1 + "." + version.Version2 + "." + version.Version3 + "." + version.Version4, @"Conf\Configure.ini");

                //因为使用动态库升级不需要重启
                SyvoniaWSDL statistics = new SyvoniaWSDL();
                statistics.BrowseAdd(GetCpuID()+GetMacAddress(), GetSyvoNiaVersion(), "upgradeNum");
                Environment.Exit(0);
                GC.Collect();//垃圾回收资源
            }
        }

        ///
        /// 获取CPU序列号
        ///
        /// string
        public string GetCpuID()
        {
            try
            {
                //获取CPU序列号代码
                string cpuInfo = "";//cpu序列号 
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Keeps the ProcessorId of the last processor enumerated; a null value throws
                    // and the catch returns "unknow".
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                }
                moc = null;
                mc = null;
                return cpuInfo;
            }
            catch
            {
                return "unknow";
            }
        }

        /// <summary>
        /// 获取MAC地址
        /// </summary>
        /// <returns>String</returns>
        public string GetMacAddress()
        {
            try
            {
                //获取MAC地址代码
                string mac = "";
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Takes the first IP-enabled adapter; the result is an empty string if none is
                    // found.
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        mac = mo["MacAddress"].ToString();
                        break;
                    }
                }
                moc = null; mc = null;
                return mac;
            }
            catch
            {
                return "unknow";
            }
        }
        /// <summary>
        /// 获取版本号
        /// </summary>
        /// <returns></returns>
        public string GetSyvoNiaVersion()
        {
            try
            {
                // Returns an empty string when the key is missing, because the default passed to
                // the API is "".
                return IniFile.IniReadValue("Configure", "Version", @"Conf\Configure.ini");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="LocalFilePath">下载文件的本地路径</param>
        /// <param name="FilesPathUrl">服务器路径</param>
        public void FilesDownload(string LocalFilePath, string FilesPath, string FilesName, string FilesPathUrl)
        {
            DownloadFiles refresh = new DownloadFiles(ShowFileInfo);

            // Checked again here because this method is public and can be called without
            // WCFFilePath.
            CheckDownloadPath(LocalFilePath, FilesPath, FilesName);
            string appPath = LocalFilePath + "Temporary\\" + FilesPath + "\\" + FilesName;
            string url = FilesPathUrl + FilesPath + FilesName;


            long StartPosition = 0;


            FileStream fs;
            // Resume: an existing partial file's length becomes the start offset. For example,
            // 4096 bytes already on disk makes the next write begin at byte 4096.
            if (File.Exists(appPath)) //文件已经存在下载一部分了
            {
                fs = File.OpenWrite(appPath);
                StartPosition = fs.Length;
                // File.OpenWrite starts at position 0, so seeking Length from Current lands at the
                // end of the file.
                fs.Seek(StartPosition, SeekOrigin.Current);//移动文件流中的当前指针 
            }
            else
            {
                fs = new FileStream(appPath, FileMode.Create);
                StartPosition = 0;
            }


            //请求失败时也关闭本地文件
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);

                // This first request only reads the server's length, and its response is closed
                // before the real download.
                WebResponse response = request.GetResponse();


                //服务器没有给出长度（-1）时照常下载
                if (response.ContentLength >= 0 && StartPosition >= response.ContentLength)
                {
                    response.Close();
                    return;
                }


                _FileOverallLength = response.ContentLength;  //获取服务器文件长度，并将该值传递给进度条文本
                response.Close();
                // BeginInvoke only queues the refresh, so the UI updates while the download
                // continues on this thread.
                _Progress.Dispatcher.BeginInvoke(refresh);



                //从当前位置开始下载文件

                HttpWebRequest rangeRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                // The Range header asks only for bytes from StartPosition on. The server must
                // honour it for the appended data to line up.
                if (StartPosition > 0)
                    rangeRequest.AddRange((int)StartPosition); //设置Range值


                Stream stream = rangeRequest.GetResponse().GetResponseStream();

                byte[] buffer = new byte[1024];



                int size = 0;

                size = stream.Read(buffer, 0, 1024);

                while (size > 0)
                {
                    fs.Write(buffer, 0, size);
                    size = stream.Read(buffer, 0, 1024);
                    StartPosition = StartPosition + size;
                    // The count includes the resumed part, so progress is measured against the
                    // full file length shown in ShowFileInfo.
                    _DownloadLength = StartPosition;   //已经下载的长度，并将该值传递给文本
                    refresh = new DownloadFiles(DownloadProgress);
                    _ProgressText.Dispatcher.BeginInvoke(refresh);
                }
                stream.Close();
            }
            finally
            {
                // The file is closed even when a request throws, so partial data stays on disk for
                // the next resume.
                fs.Close();
            }
        }

        /// <summary>
        /// 下载多少个文件，刷新当前正在下载第几个文件。方法是通过一个委托来进行动态刷新
        /// </summary>
        private void ShowFileInfo()
        {
            // These fields are read when the queued callback runs, not when it was queued.
            _OverallProgress.Maximum = _FileCount;
            _OverallProgress.Value = _FileIndex;
            _VersionText.Text = String.Format("{0}.{1}.{2}.{3}", version.Version1, version.Version2, version.Version3, version.Version4);
            // Maximum is in megabytes rounded to two places; for example, 5,242,880 bytes gives
            // 5.00.
            _Progress.Maximum = Convert.ToDouble((Convert.ToDouble(_FileOverallLength) / (1024 * 1024 * 1.00)).ToString("0.00"));
            _OverallLength.Text = ((Convert.ToDouble(_FileOverallLength) / (1024 * 1024 * 1.00)).ToString("0.00") + "M");//获取服务器文件的长度
            _FilesName.Text = currentFile.FilesName;
            if (version.PacketType)
            {
                _FilesType.Text = "动态库";
            }
            else
            {
                _FilesType.Text = "安装包";
            }

            // The window is shown and raised only for interactive updates.
            if (!version.SilentUpdate)
            {
                _window.Show();
                _window.Topmost = true;
                _window.WindowState = System.Windows.WindowState.Normal;

            }

        }
        /// <summary>
        /// 动态进度条
        /// </summary>
        private void DownloadProgress()
        {
            // Uses the same megabyte scale as Maximum; for example, 2,621,440 bytes downloaded
            // shows 2.50M.
            _Progress.Value = Convert.ToDouble((Convert.ToDouble(_DownloadLength) / (1024 * 1024 * 1.00)).ToString("0.00"));
            _ProgressText.Text = ((Convert.ToDouble(_DownloadLength) / (1024 * 1024 * 1.00)).ToString("0.00") + "M");
        }

        /// <summary>
        /// 文件拷贝
        /// </summary>
        /// <param name="srcPath">源文件</param>
        /// <param name="aimPath">目标文件</param>
        private void CopyDir(string srcPath, string aimPath)
        {
            // A trailing separator lets the target paths below be built by plain concatenation.
            if (aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar)
                aimPath += Path.DirectorySeparatorChar;
            //判断目标目录是否存在如果不存在则新建一个
            if (!Directory.Exists(aimPath))
                Directory.CreateDirectory(aimPath);
            //得到源目录的文件列表，该里面是包含文件以及目录路径的一个数组

            string[] fileList = Directory.GetFileSystemEntries(srcPath);
            //遍历文件列表
            foreach (string file in fileList)
            {
                //先当作目录处理如果存在这个目录就递归Copy该目录下面的文件
                if (Directory.Exists(file))
                    CopyDir(file, aimPath + Path.GetFileName(file));
                //否则直接Copy文件
                else
                    File.Copy(file, aimPath + Path.GetFileName(file), true);
            }
        }
        private void Windowstate()
        {
            _window.WindowState = System.Windows.WindowState.Normal;

        }

        /// <summary>
        /// 确认下载文件位于本地Temporary目录之内，且文件名不含目录部分
        /// </summary>
        private static void CheckDownloadPath(string LocalFilePath, string FilesPath, string FilesName)
        {
            // The trailing separator stops a sibling folder such as TemporaryX from passing the
            // prefix test.
            string root = Path.GetFullPath(LocalFilePath + "Temporary").TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string target = Path.GetFullPath(LocalFilePath + "Temporary\\" + FilesPath + "\\" + FilesName);
            // FilesName must be a bare file name. GetFullPath resolves ".." in FilesPath, so a
            // path like "..\x" ends up outside root and is rejected.
            if (Path.GetFileName(FilesName) != FilesName || !target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("文件路径超出更新目录：" + FilesPath + FilesName);
            }
        }
    }

}
