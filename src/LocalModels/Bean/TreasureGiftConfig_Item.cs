/*
 * Treasure box table row; BeanBuilder.Fill sets each field from the column with the same name.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 宝箱：按空格子数，龙蛋与收益两种奖励的权重。
    /// </summary>
    public class TreasureGiftConfig_Item : BeanBuilder
    {
        public int id;
        public int cellCount;
        public int dragonWeight;
        public int earningWeight;
    }
}
