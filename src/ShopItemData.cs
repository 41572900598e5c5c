/*
 * Wraps one shop row together with its saved purchase count and its price. Each change to BuyCount
 * is saved and then broadcast, and Price reads the count back, so listeners of
 * OnShopItemPriceChange can reprice at once.
 */
using LocalModels.Bean;

/// <summary>
/// 商店中的一条龙
/// </summary>
public class ShopItemData : ItemDataBase
{
    private const string Key_BuyCount = "ShopBuyCount_";

    public Shop_Item Data;

    public ShopItemData(Shop_Item data)
    {
        Data = data;
    }

    public MergeItemData GetMergeItemData
    {
        // itemID is looked up as a dragon level.
        get { return ModuleManager.GetMergeItemModule().GetDataByLevel(Data.itemID); }
    }

    /// <summary>
    /// 已购买次数，存于 PlayerPrefs；改动时派发 OnShopItemPriceChange（本条数据）
    /// </summary>
    public int BuyCount
    {
        get { return PlayerPrefsTool.GetDataForInt(Key_BuyCount + Data.id, 0); }
        set
        {
            PlayerPrefsTool.SaveData(Key_BuyCount + Data.id, value);
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnShopItemPriceChange, this);
        }
    }

    /// <summary>
    /// Gold: goldPrice * priceRise^BuyCount, less an active Discount boost; Diamonds: diamondPrice;
    /// 0 for the other types.
    /// </summary>
    public double Price(ShopUnLockType type)
    {
        if (type == ShopUnLockType.Gold)
        {
            // With goldPrice 100, priceRise 1.5 and 2 purchases, this gives 100 × 1.5² = 225.
            double price = Data.goldPrice * System.Math.Pow(Data.priceRise, BuyCount);
            AdditionPropData discount = ModuleManager.GetAdditionPropModule().GetNowAdditionPropData(AdditionPropType.Discount);
            if (discount != null)
                price *= 1 - discount.Data.Addition;
            return price;
        }
        if (type == ShopUnLockType.Diamonds)
            return Data.diamondPrice;
        return 0;
    }
}
