using LocalModels;
using LocalModels.Bean;

/// <summary>
/// 购买升级：按购买的龙与最高等级的差取一档
/// </summary>
public class BuyLevelUpModule
{
    /// <summary>
    /// Null when no row has that difference.
    /// </summary>
    public BuyLevelUpData GetDataByLevelDifference(int difference)
    {
        foreach (BuyUpLevelConfig_Item item in LocalModelManager.GetSingleton().GetBuyUpLevelConfig_ItemModelInstance().GetAllElement())
        {
            if (item.levelDifference == difference)
                return new BuyLevelUpData(item);
        }
        return null;
    }
}
