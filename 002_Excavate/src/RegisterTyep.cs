/// <summary>
/// Event kinds passed to UserDayRegister. Use has no case for Delete, so it sends nothing.
/// </summary>
public enum RegisterTyep
{
    Update,//升级值
    Normal,//一般值
    Delete,//卸载值
    Quit //退出值
}
