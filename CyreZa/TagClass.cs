using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Controls;

namespace CyreZa
{
    /// <summary>
    /// 标签信息: one tab and the renderer process that shows its page.
    /// </summary>
    public class TagClass
    {
        public string WebID;
        public Process WebProcess;
        public string WebTitle;
        public string WebUrl;
        public Image WebLogo = new Image();
    }

    /// <summary>
    /// 标签列表: the open tabs, keyed by the renderer's process id.
    /// </summary>
    public static class TagClassList
    {
        public static Dictionary<string, TagClass> tagList = new Dictionary<string, TagClass>();
    }
}
