/// <summary>
/// 升级奖励类型
/// </summary>
public enum LevelUpRewardType
{
    /// <summary>
    /// LevelUpRewardItem picks the icon by these values, with Gold as its default.
    /// </summary>
    CellUnLock,     //解锁格子
    RunwayUnLock,   //解锁跑道
    Diamond,        //钻石
    Gold,           //金币
}
