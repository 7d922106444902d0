/// <summary>
/// Buttons a message can offer.
/// </summary>
public enum MessButType
{
    /// <summary>
    /// 确定按钮
    /// </summary>
    OK,
    /// <summary>
    /// 取消按钮
    /// </summary>
    Cancel
}
