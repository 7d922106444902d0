/// <summary>
/// Categories of message shown to the user.
/// </summary>
public enum MessType
{
    /// <summary>
    /// 错误消息类
    /// </summary>
    Error,
    /// <summary>
    /// 提示消息类
    /// </summary>
    Prompt,
    /// <summary>
    /// 询问消息类
    /// </summary>
    Enquire
}
