using System;
using System.Net;

namespace CyreZa
{
    public static class Download
    {
        /// <summary>
        /// 下载文件: the bytes at url, or null where the download fails. Runs on the logo thread.
        /// </summary>
        public static byte[] DownloadFile(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    return client.DownloadData(url);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
