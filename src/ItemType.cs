/// <summary>
/// 奖励物品类型，即 Item_Award.type
/// </summary>
public enum ItemType
{
    None = 0,
    Diamon = 1,     //钻石
    RemoveAD = 2,   //去广告
    Gold = 3,       //金币
}
