/*
 * Wraps one treasure-box weight row from the config table.
 */
using LocalModels.Bean;

/// <summary>
/// 宝箱奖励权重
/// </summary>
public class TreasureGiftData : ItemDataBase
{
    public TreasureGiftConfig_Item Data;

    public TreasureGiftData(TreasureGiftConfig_Item data)
    {
        Data = data;
    }
}
