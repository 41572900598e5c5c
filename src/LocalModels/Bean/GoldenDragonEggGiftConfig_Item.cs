/*
 * Config row pairing an id with a level value.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 金龙蛋礼包：以最高等级为 id，蛋开出的龙等级。
    /// </summary>
    public class GoldenDragonEggGiftConfig_Item : BeanBuilder
    {
        public int id;
        public int level;
    }
}
