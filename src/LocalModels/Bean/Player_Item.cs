/*
 * Row of the player level table; PlayerInfo.GetDataByLevel returns it and MainView reads its
 * unlocks and rewards.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 玩家等级：解锁的格子数、跑道数与升级奖励。
    /// </summary>
    public class Player_Item : BeanBuilder
    {
        public int leveL;
        public int cellCount;
        public int runwayCount;
        public int rewardDiamond;
        public int rewardGold;
    }
}
