/*
 * Config row that BuyLevelUpModule returns when levelDifference equals the requested difference,
 * taking the first row that matches.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 购买升级：按购买的龙与最高等级之差，升级的钻石价与每次未中增加的概率。
    /// </summary>
    public class BuyUpLevelConfig_Item : BeanBuilder
    {
        public int id;
        public int levelDifference;
        public int Diamond;
        public int AddProbability;
    }
}
