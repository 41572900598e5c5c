/*
 * Wraps one turntable slot row from the config table.
 */
using LocalModels.Bean;

/// <summary>
/// 转盘的一格
/// </summary>
public class TurntableData : ItemDataBase
{
    public TurntableConfig_Item Data;

    public TurntableData(TurntableConfig_Item data)
    {
        Data = data;
    }
}
