/*
 * Startup creates the progress window and queries the version service with the version read from
 * Conf\Configure.ini. It then runs WebServer.WCFVersion on a background thread, passing the
 * window's progress controls and the program directory. A null version from a failed call is
 * handed on like any other.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using Update.SyvoNiaVersion;
using Version = Update.SyvoNiaVersion.Version;

namespace Update
{
    /// <summary>
    /// 升级程序入口：读取本地版本，向版本服务询问新版本，交给WebServer下载安装
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            //窗口先隐藏，WebServer开始下载时再显示
            UpdateWindow window = new UpdateWindow();
            this.MainWindow = window;

            //版本服务连不上时和没有新版本一样：WebServer 悄悄退出
            Version version = null;
            try { version = new SyvoNiaVersionClient().GetSyvoNiaVersion(IniFile.IniReadValue("Configure", "Version", @"Conf\Configure.ini")); }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException) { }

            //程序目录（以\结尾）
            WebServer server = new WebServer(version, AppDomain.CurrentDomain.BaseDirectory, window.Progress, window.ProgressText, window.OverallLength, window.FilesType, window.FilesName, window.VersionText, window.OverallProgress);
            Thread thread = new Thread(server.WCFVersion);
            // As a background thread, it does not keep the process alive once the application
            // shuts down.
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
