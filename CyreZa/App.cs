using System;
using System.Windows;

namespace CyreZa
{
    /// <summary>
    /// 程序入口: the window does the rest of the start.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run(new MainWindow());
        }
    }
}
