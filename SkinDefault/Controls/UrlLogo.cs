using System;
using System.Windows;

namespace SkinDefault.Controls
{
    /// <summary>
    /// 点击网址 对象
    /// </summary>
    public class UrlLogo
    {
        /// <summary>
        /// 显示名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 网址
        /// </summary>
        public string Url;

        /// <summary>
        /// 按钮图片
        /// </summary>
        public Byte[] Logo;

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="name">显示名称</param>
        /// <param name="url">网址</param>
        /// <param name="logo">按钮图片</param>
        public UrlLogo(string name, string url, Byte[] logo)
        {
            this.Name = name;
            this.Url = url;
            // The array is stored by reference, not copied, so later changes to the caller's array
            // also change this logo.
            this.Logo = logo;
        }
    }
}
