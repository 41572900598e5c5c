using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;

/// <summary>
/// 商店：龙的价格与购买方式、礼包与支付
/// </summary>
public class ShopItemModule
{
    public List<ShopItemData> listData = new List<ShopItemData>();

    public ShopItemModule()
    {
        foreach (Shop_Item item in LocalModelManager.GetSingleton().GetShop_ItemModelInstance().GetAllElements())
            listData.Add(new ShopItemData(item));
    }

    /// <summary>
    /// How a dragon of that level is bought now, by the row of UnLockMaxItemLevel: Lock above it,
    /// Gold up to its unlockLevelByGold, Diamonds up to its unlockLevelByDiamond, None between
    /// that and the max. Returns the highest level buyable with gold now.
    /// </summary>
    public int GetCanBuyMaxLevel(out ShopUnLockType type, int level)
    {
        int maxLevel = SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel;
        MergeItem_Item data = ModuleManager.GetMergeItemModule().GetDataByLevel(maxLevel).Data;
        if (level > maxLevel)
            type = ShopUnLockType.Lock;
        else if (level <= data.unlockLevelByGold)
            type = ShopUnLockType.Gold;
        else if (level <= data.unlockLevelByDiamond)
            type = ShopUnLockType.Diamonds;
        else
            type = ShopUnLockType.None;
        return data.unlockLevelByGold;
    }

    public void GetShopConfigs(out List<Shop_Config> gift, out List<Shop_Config> diamond, out List<Shop_Config> surprise)
    {
        gift = new List<Shop_Config>();
        diamond = new List<Shop_Config>();
        surprise = new List<Shop_Config>();
    }

    public int GetLeftLimitGiftTime()
    {
        return 0;
    }

    public bool IsOpenLimitGift()
    {
        return false;
    }

    public List<RewardItem> GetShopRewardItems(string rewardID)
    {
        return new List<RewardItem>();
    }

    public Item_Award GetItem_AwardByID(int id)
    {
        return LocalModelManager.GetSingleton().GetItem_AwardModelInstance().GetElementById(id);
    }

    public void BuyItem(int configID)
    {
    }

    public static Shop_Point GetShopPointByID(int id)
    {
        return LocalModelManager.GetSingleton().GetShop_PointModelInstance().GetElementById(id);
    }
}
