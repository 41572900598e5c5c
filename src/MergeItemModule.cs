/*
 * Copies every dragon level row into listData once, at construction. GetDataByLevel then scans the
 * list for the first entry with that level, so when two rows share a level the earlier one wins.
 */
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;

/// <summary>
/// 龙的等级表
/// </summary>
public class MergeItemModule
{
    public List<MergeItemData> listData = new List<MergeItemData>();

    public MergeItemModule()
    {
        foreach (MergeItem_Item item in LocalModelManager.GetSingleton().GetMergeItem_ItemModelInstance().GetAllElement())
            listData.Add(new MergeItemData(item));
    }

    /// <summary>
    /// Null past the last level.
    /// </summary>
    public MergeItemData GetDataByLevel(int level)
    {
        return listData.Find(it => it.Data.level == level);
    }
}
