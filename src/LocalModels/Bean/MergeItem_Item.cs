/*
 * Plain config row for one dragon level, keyed by id with level as a separate field; it holds data
 * only and has no behaviour of its own.
 */
namespace LocalModels.Bean
{
    /// <summary>
    /// 一条龙等级：图标、速度与收益（每秒金币）、以此为最高等级时金币和钻石可买到的等级。
    /// </summary>
    public class MergeItem_Item : BeanBuilder
    {
        public int id;
        public int level;
        public string name;
        public string cellIconName;
        public string grayIconName;
        public int speedValue;
        public int earningValue;
        public int unlockLevelByGold;
        public int unlockLevelByDiamond;
        public int videoGetLevel;
    }
}
