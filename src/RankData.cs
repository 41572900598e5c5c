/*
 * Holds one leaderboard table row for RankItem to display.
 */
using LocalModels.Bean;

/// <summary>
/// 排行榜的一条
/// </summary>
public class RankData
{
    public Rank_Item Data;

    public RankData(Rank_Item data)
    {
        Data = data;
    }
}
