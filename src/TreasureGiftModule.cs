using LocalModels;
using LocalModels.Bean;

/// <summary>
/// 宝箱：按空格子数取奖励权重
/// </summary>
public class TreasureGiftModule
{
    /// <summary>
    /// The row of that many empty cells, else the row of the most cells below it.
    /// </summary>
    public TreasureGiftData GetTreasureGiftDataByCellCount(int cellCount)
    {
        TreasureGiftConfig_Item found = null;
        foreach (TreasureGiftConfig_Item item in LocalModelManager.GetSingleton().GetTreasureGiftConfig_ItemModelInstance().GetAllElements())
        {
            if (item.cellCount <= cellCount && (found == null || item.cellCount > found.cellCount))
                found = item;
        }
        return found == null ? null : new TreasureGiftData(found);
    }
}
