/*
 * Serves shop data and purchases. Dragon rows are wrapped once at construction, and how each can
 * be bought comes from the merge row of the player's highest unlocked level. Gift, diamond and
 * surprise packs are read from the config table on each call, with their reward strings parsed
 * into RewardItem lists. BuyItem either pays through the billing store and rewards in its
 * callback, or spends diamonds and rewards at once. The limited gift runs on a wall clock, with
 * its start saved on the first query.
 */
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
        // With max level 8 whose row has unlockLevelByGold 5 and unlockLevelByDiamond 6, level 9
        // is Lock, 4 is Gold, 6 is Diamonds and 7 is None.
        if (level > maxLevel)
            type = ShopUnLockType.Lock;
        else if (level <= data.unlockLevelByGold)
            type = ShopUnLockType.Gold;
        else if (level <= data.unlockLevelByDiamond)
            type = ShopUnLockType.Diamonds;
        else
            type = ShopUnLockType.None;
        // This is returned whatever level was passed, so any level finds the current gold limit.
        return data.unlockLevelByGold;
    }

    public void GetShopConfigs(out List<Shop_Config> gift, out List<Shop_Config> diamond, out List<Shop_Config> surprise)
    {
        gift = new List<Shop_Config>();
        diamond = new List<Shop_Config>();
        surprise = new List<Shop_Config>();
        foreach (Shop_Config config in LocalModelManager.GetSingleton().GetShop_ConfigModelInstance().GetAllElements())
        {
            if (config.type == 1)
                gift.Add(config);
            else if (config.type == 2)
                diamond.Add(config);
            else if (config.type == 3)
                surprise.Add(config);
        }
    }

    private const string Key_LimitGiftStart = "LimitGiftStart";
    /// <summary>
    /// 计时用的钟（秒）：建模块时的真实时刻减去已走的游戏时间，加上 realtimeSinceStartup 即为现在
    /// </summary>
    private readonly double clockStart = (System.DateTime.UtcNow - System.DateTime.UnixEpoch).TotalSeconds
        - UnityEngine.Time.realtimeSinceStartup;

    /// <summary>
    /// 限时礼包剩余秒数：从第一次询问起计 ShopLimitGiftTime 秒，开始时刻存于 PlayerPrefs
    /// </summary>
    public int GetLeftLimitGiftTime()
    {
        // This advances with realtimeSinceStartup, so changing the device clock during a run does
        // not move it.
        double now = clockStart + UnityEngine.Time.realtimeSinceStartup;
        // On the first call nothing is saved yet, so start equals now and the full time remains;
        // saving fixes that moment for later calls and sessions.
        double start = PlayerPrefsTool.GetDataForDouble(Key_LimitGiftStart, now);
        PlayerPrefsTool.SaveData(Key_LimitGiftStart, start);
        // If ShopLimitGiftTime were 3600 and 4000 seconds had passed, the negative remainder is
        // raised to 0.
        return System.Math.Max(0, (int)(GameConfigSelf.ShopLimitGiftTime - (now - start)));
    }

    public bool IsOpenLimitGift()
    {
        return GetLeftLimitGiftTime() > 0;
    }

    /// <summary>
    /// "奖励ID:数量;奖励ID:数量"
    /// </summary>
    public List<RewardItem> GetShopRewardItems(string rewardID)
    {
        List<RewardItem> list = new List<RewardItem>();
        foreach (string part in rewardID.Split(';'))
        {
            string[] pair = part.Split(':');
            // "3:5;7:20" gives (3,5) and (7,20); parts without exactly one colon are skipped, and
            // a non-number inside a pair makes int.Parse throw.
            if (pair.Length == 2)
                list.Add(new RewardItem(int.Parse(pair[0]), int.Parse(pair[1])));
        }
        return list;
    }

    public Item_Award GetItem_AwardByID(int id)
    {
        return LocalModelManager.GetSingleton().GetItem_AwardModelInstance().GetElementById(id);
    }

    /// <summary>
    /// getWay 1 走支付，否则花 cost 钻石；付成后发放奖励
    /// </summary>
    public void BuyItem(int configID)
    {
        Shop_Config config = LocalModelManager.GetSingleton().GetShop_ConfigModelInstance().GetElementById(configID);
        List<RewardItem> rewards = GetShopRewardItems(config.rewardID);
        if (config.getWay == 1)
        {
            ViewTools.SetPurchaserLoading(true);
            // The rewards are granted only in the store callback, and only when it reports the
            // product as paid.
            Purchasing.BillingStore.Purchase(GetShopPointByID(config.pointID).productId, (productId, paid) =>
            {
                ViewTools.SetPurchaserLoading(false);
                if (paid)
                {
                    TipsView.ShowTips(GameConfigSelf.Tip_PurchaseSuccess);
                    ViewTools.SendReward(rewards);
                }
                else
                    TipsView.ShowTips(GameConfigSelf.Tip_PurchasePurchase);
            });
        }
        else if (PlayerInfo.GetSingleton().Diamonds >= config.cost)
        {
            // The cost goes in as a negative amount, so 50 is passed as -50.
            ViewTools.DoConsume(ItemType.Diamon, -config.cost);
            ViewTools.SendReward(rewards);
        }
        else
            TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
    }

    public static Shop_Point GetShopPointByID(int id)
    {
        return LocalModelManager.GetSingleton().GetShop_PointModelInstance().GetElementById(id);
    }
}
