/*
 * Turntable table row, read from its tab-separated table and filled field by field by column name.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 转盘的一格：图标、名称与奖励。
    /// </summary>
    public class TurntableConfig_Item : BeanBuilder
    {
        public int id;
        public string icon;
        public string name;
        public int type;
        public int value;
    }
}
