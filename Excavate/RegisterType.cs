/// <summary>
/// Event kinds passed to UserDayRegister. Use has no case for Delete, so it sends nothing.
/// </summary>
public enum RegisterType
{
    Update,//升级值
    Normal,//一般值
    Run = Normal,//启动值: the daily run is reported as a Normal one
    Delete,//卸载值
    Quit //退出值
}
