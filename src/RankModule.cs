/*
 * Loads every leaderboard row once at construction and sorts them by ascending RankIndex, so index
 * 0 holds the lowest RankIndex.
 */
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;

/// <summary>
/// 排行榜：表中的条目按名次排列
/// </summary>
public class RankModule
{
    public List<RankData> listData = new List<RankData>();

    public RankModule()
    {
        foreach (Rank_Item item in LocalModelManager.GetSingleton().GetRank_ItemModelInstance().GetAllElements())
            listData.Add(new RankData(item));
        listData.Sort((x, y) => x.Data.RankIndex.CompareTo(y.Data.RankIndex));
    }
}
