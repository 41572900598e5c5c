/*
 * Leaderboard row; PlayerInfo.InitMyRankData compares TotalEarnings with score and takes the
 * RankIndex of the first row it beats.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 排行榜的一条：名次、名字与分数。
    /// </summary>
    public class Rank_Item : BeanBuilder
    {
        public int id;
        public int RankIndex;
        public string name;
        public double score;
        public string icon;
    }
}
