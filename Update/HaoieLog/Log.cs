/*
 * Appends timestamped text lines to a log file, by default the relative path Log/Log.log. Each
 * write opens its own shared stream, reserves a byte range at the current end of the file with
 * FileStream.Lock, and then writes its bytes into that range. A static dictionary, shared by every
 * instance in the process, records each reserved start offset and length. When Lock fails, the
 * writer skips past ranges already reserved so it does not claim another writer's space. WriteLog
 * and WriteDebuglog only format the text; all output goes through the private Write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;

namespace HaoieLog;

/// <summary>
/// Log类(支持io共享，支持读写锁，解决多线程日志文件读写冲突问题)
/// </summary>
public class Log
{

    /// <summary>
    /// 锁字典
    /// </summary>
    private static Dictionary<long, long> lockDic = new Dictionary<long, long>();

    //定义log日志类
    private string _fileName;
    /// <summary>
    /// LOG日志FileName属性
    /// </summary>
    public string FileName
    {
        get { return _fileName; }
        set { _fileName = value; }
    }


    //需要记录根Log.log文件
    public Log()
    {
        // Relative path, so it resolves against the process's current working directory.
        _fileName = "Log/Log.log";
    }

    /// <summary>
    /// 当Log目录下的Log.log文件不存在，则连同目录一起创建
    /// </summary>
    public void Create()
    {
        //判断Log目录下的Log.log文件是否存在
        if (!File.Exists(_fileName))
        {
            // For the default path this creates the Log folder; CreateDirectory does nothing if
            // the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
            FileStream fs = File.Create(_fileName);
            fs.Close();
        }
    }

    /// <summary>
    /// 写日志日志记录
    /// </summary>
    /// <param name="content">常规情况是finlly使用（写日志信息）</param>
    /// <param name="newLine">换行符</param>
    private void Write(string content, string newLine)
    {
        if (string.IsNullOrEmpty(_fileName))
        {
            throw new Exception("FileName不能为空！");
        }
        //Log目录不存在时先创建，文件由OpenOrCreate创建
        Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
        // OpenOrCreate never truncates, so earlier entries are kept. FileShare.ReadWrite lets
        // other streams and processes hold the same file open while this one writes.
        using (FileStream fs = new FileStream(_fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite, 8, FileOptions.Asynchronous))
        {
            //将需要写入的信息转换成字节类型
            byte[] bytes = Encoding.Default.GetBytes(content + newLine);
            // The size of the locked range equals the encoded message length; for example, a
            // 10-character ASCII message plus CRLF reserves 12 bytes.
            bool isLock = true;
            long lockSize = bytes.Length;
            long lockPosition = 0;
            while (isLock)
            {
                try
                {
                    // lockPosition starts at 0, so on a non-empty file the first pass only moves
                    // it to the end. For example, with a 300-byte file the second pass locks bytes
                    // 300 to 311 for that 12-byte message.
                    if (lockPosition >= fs.Length)
                    {
                        // Lock throws if the range overlaps one locked by another stream, and the
                        // catch below handles that.
                        fs.Lock(lockPosition, lockSize);
                        lock (lockDic) { lockDic[lockPosition] = lockSize; }
                        isLock = false;//跳出死循环
                    }
                    else
                    {
                        lockPosition = fs.Length;//这一步保证相同类型的已执行的操作已经彻底完成
                    }
                }
                catch (Exception)
                {
                    //这一步保证不会锁定其他操作未完成的空间
                    lock (lockDic)
                    {
                        // Follows the chain of recorded reservations. For example, 300→40 and then
                        // 340→12 move lockPosition to 352 before the loop tries again.
                        while (lockDic.ContainsKey(lockPosition))
                        {
                            lockPosition += lockDic[lockPosition];
                        }
                    }
                }
            }
            //偏移
            fs.Seek(lockPosition, SeekOrigin.Begin);
            //开始写入
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();
        }
    }

    /// <summary>
    /// 换行写
    /// </summary>
    /// <param name="content">写入的信息</param>
    private void WriteLine(string content)
    {
        Write(content, Environment.NewLine); //换行写
    }

    /// <summary>
    /// 正常写入
    /// </summary>
    /// <param name="content">写入的信息</param>
    private void Write(string content)
    {
        Write(content, ""); //正常写入
    }

    /// <summary>
    /// 写入信息
    /// </summary>
    /// <param name="obj">写入的信息（OBJ类型）</param>
    public void WriteLog(object obj)
    {
        // The timestamp uses the current culture's default DateTime format; a null obj throws on
        // ToString.
        WriteLine("[" + DateTime.Now + "]" + APPLOGSEPARATOR + obj.ToString()); //换行写,直接写入
    }

    /// <summary>
    /// 写入信息
    /// </summary>
    /// <param name="str">写入的信息（string类型）</param>
    public void WriteLog(string str)
    {
        WriteLine("[" + DateTime.Now + "]" + APPLOGSEPARATOR + str); //换行写,直接写入
    }

    //写系统调试日志
    private static string APPLOGDEBUG = "<BUG>";
    /// <summary>
    /// 写入Debug信息
    /// </summary>
    public void WriteDebuglog(string str)
    {
        // The debug marker follows the timestamp directly, with no separator between them.
        WriteLine("[" + DateTime.Now + "]" + APPLOGDEBUG + str);//换行写,直接写入
    }

    //日志分隔符
    private static string APPLOGSEPARATOR = "||";

    //日志分界码
    private static string APPLOGFOOTER = "--------------------------------------------------";

    /// <summary>
    /// 全局未处理的代码块异常
    /// </summary>
    /// <param name="e"></param>
    public void WriteDebuglog(DispatcherUnhandledExceptionEventArgs e)
    {
        // Each WriteLine is a separate locked write, so lines from other threads can fall between
        // these six lines.
        WriteLine("[" + DateTime.Now + "]" + APPLOGDEBUG);
        WriteLine("[异常明细]" + e.Exception.ToString());
        WriteLine("[异常消息]" + e.Exception.Message);
        WriteLine("[异常方法]" + e.Exception.TargetSite);
        WriteLine("[错误对象]" + e.Exception.Source);
        WriteLine(APPLOGFOOTER);
    }


}
