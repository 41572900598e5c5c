/// <summary>
/// 各模块：每次开始游戏时新建
/// </summary>
public class ModuleManager
{
    /// <summary>
    /// Static, so every caller shares these modules; each getter returns null until Init has run.
    /// </summary>
    private static MergeItemModule mergeItemModule;
    private static QuestsModule questsModule;
    private static RankModule rankModule;
    private static BuyLevelUpModule buyLevelUpModule;
    private static ShopItemModule shopItemModule;
    private static AdditionPropModule additionPropModule;
    private static TreasureGiftModule treasureGiftModule;

    /// <summary>
    /// Replaces all seven modules with new ones; MergeItemModule re-reads its rows through
    /// LocalModelManager here.
    /// </summary>
    public static void Init()
    {
        mergeItemModule = new MergeItemModule();
        questsModule = new QuestsModule();
        rankModule = new RankModule();
        buyLevelUpModule = new BuyLevelUpModule();
        shopItemModule = new ShopItemModule();
        additionPropModule = new AdditionPropModule();
        treasureGiftModule = new TreasureGiftModule();
    }

    /// <summary>
    /// MergeItem, MainView and CreateItem fetch dragon level data through this module.
    /// </summary>
    public static MergeItemModule GetMergeItemModule()
    {
        return mergeItemModule;
    }

    public static QuestsModule GetQuestsModule()
    {
        return questsModule;
    }

    public static RankModule GetRankModule()
    {
        return rankModule;
    }

    public static BuyLevelUpModule GetBuyLevelUpModule()
    {
        return buyLevelUpModule;
    }

    public static ShopItemModule GetShopModule()
    {
        return shopItemModule;
    }

    public static AdditionPropModule GetAdditionPropModule()
    {
        return additionPropModule;
    }

    public static TreasureGiftModule GetTreasureGiftModule()
    {
        return treasureGiftModule;
    }
}
