/// <summary>
/// Transparency choices, including All for both kinds.
/// </summary>
public enum SkinBool
{
    /// <summary>
    /// 全部
    /// </summary>
    All,
    /// <summary>
    /// 透明
    /// </summary>
    Transparent,
    /// <summary>
    /// 不透明
    /// </summary>
    NonTransparent
}
