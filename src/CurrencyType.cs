/// <summary>
/// 货币类型，即 Quests_Item.rewardType
/// </summary>
public enum CurrencyType
{
    Gold = 0,
    Diamonds = 1,
}
