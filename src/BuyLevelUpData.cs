/*
 * Wraps one purchase-upgrade config row as list item data.
 */
using LocalModels.Bean;

/// <summary>
/// 购买升级的一档
/// </summary>
public class BuyLevelUpData : ItemDataBase
{
    public BuyUpLevelConfig_Item Data;

    public BuyLevelUpData(BuyUpLevelConfig_Item data)
    {
        Data = data;
    }
}
