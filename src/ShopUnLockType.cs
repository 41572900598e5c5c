/// <summary>
/// 商店中一条龙的购买方式
/// </summary>
public enum ShopUnLockType
{
    None,       //暂不可买
    Gold,       //金币
    Diamonds,   //钻石
    /// <summary>
    /// GetCanBuyMaxLevel never gives Ads.
    /// </summary>
    Ads,        //视频
    Lock,       //未解锁
}
