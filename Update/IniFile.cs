using System.Runtime.InteropServices;
using System.Text;

public static class IniFile
{
    //声明读写INI文件的API函数
    [DllImport("kernel32")]
    private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath); //读
    [DllImport("kernel32")]
    private static extern long WritePrivateProfileString(string section, string key, string val, string filePath); //写

    /// <summary>
    /// 读取INI文件信息
    /// </summary>
    /// <param name="Section">INI文件中的段落</param>
    /// <param name="Key">INI文件中的关键字</param>
    /// <param name="filepath">INI文件的完整路径</param>
    /// <returns></returns>
    public static string IniReadValue(string Section, string Key, string filepath)
    {
        StringBuilder temp = new StringBuilder(255);
        // Values longer than the 255-character buffer come back truncated, and a missing file,
        // section or key gives the empty default.
        GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
        return temp.ToString();
    }
    /// <summary>
    /// 写入INI文件信息
    /// </summary>
    /// <param name="Section">INI文件中的段落</param>
    /// <param name="Key">INI文件中的关键字</param>
    /// <param name="Value">INI文件中关键字的数值</param>
    /// <param name="filepath">INI文件的完整路径</param>
    /// <returns></returns>
    public static void IniWriteValue(string Section, string Key, string Value, string filepath)
    {
        // The file and section are created when absent; a null Key removes the whole section, a
        // null Value removes the key.
        WritePrivateProfileString(Section, Key, Value, filepath);
    }
}
