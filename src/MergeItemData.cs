/*
 * Wraps one dragon level table row for MergeItem and MergeItemModule.
 */
using LocalModels.Bean;

/// <summary>
/// 一个等级的龙
/// </summary>
public class MergeItemData : ItemDataBase
{
    public MergeItem_Item Data;

    public MergeItemData(MergeItem_Item data)
    {
        Data = data;
    }
}
