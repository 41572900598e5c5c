/// <summary>
/// 事件名
/// </summary>
public class EventNameList
{
    /// <summary>
    /// Each value equals its name and is a key for EventDispatcher. A bracketed argument list
    /// reaches listeners as an object[] in that order, a single argument reaches them unwrapped,
    /// and null stays null.
    /// </summary>
    public const string CreateMergeItem = "CreateMergeItem";                 //创建龙：[CreateItemType, 等级]
    public const string DeleteMergeItem = "DeleteMergeItem";                 //删除龙：MergeItem
    public const string OnRunwayAddItem = "OnRunwayAddItem";                 //龙上跑道：MergeItem
    public const string OnDragItemStart = "OnDragItemStart";                 //开始拖动：MergeItem
    public const string OnDragItemEnd = "OnDragItemEnd";                     //结束拖动：MergeItem
    public const string OnItemMerge = "OnItemMerge";                         //合成完成：MergeItem
    public const string OnGoldTweenPlay = "OnGoldTweenPlay";                 //金币图标动画
    /// <summary>
    /// Dispatched with three arguments, listeners get an object[] of old amount, new amount and
    /// duration.
    /// </summary>
    public const string OnGoldChange = "OnGoldChange";                       //金币：[旧值, 新值, 时长]
    public const string OnDiamondsChange = "OnDiamondsChange";               //钻石：int
    public const string OnScendGoldChange = "OnScendGoldChange";             //每秒收益：string
    public const string OnTotalEarningsChange = "OnTotalEarningsChange";     //总收益：double
    public const string OnShopItemPriceChange = "OnShopItemPriceChange";     //商店价格：ShopItemData
    /// <summary>
    /// GameManager fires this with a null argument when the free video dragon's cooldown reaches
    /// zero.
    /// </summary>
    public const string RefreshShopItem = "RefreshShopItem";                 //视频龙冷却结束
    /// <summary>
    /// AdditionPropModule fires this and DiscountAdditionChange together, both with null, on every
    /// boost start and every boost end.
    /// </summary>
    public const string OnAdditionPropRefresh = "OnAdditionPropRefresh";     //加成道具刷新
    public const string DiscountAdditionChange = "DiscountAdditionChange";   //折扣加成变化
    public const string OnReceiveQuestsReward = "OnReceiveQuestsReward";     //领取任务奖励：QuestsData
    public const string OnRefreshQuestsList = "OnRefreshQuestsList";         //刷新任务列表
    public const string OnShowQuestsNewIcon = "OnShowQuestsNewIcon";         //任务红点：bool
}
