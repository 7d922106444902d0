/*
 * Update progress window; App hands its named controls to WebServer at startup.
 */
using System.Windows;

namespace Update
{
    /// <summary>
    /// 升级进度窗口
    /// </summary>
    public partial class UpdateWindow : Window
    {
        public UpdateWindow()
        {
            InitializeComponent();
        }
    }
}
