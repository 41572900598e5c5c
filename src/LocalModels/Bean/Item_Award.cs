namespace LocalModels.Bean
{
    /// <summary>
    /// 奖励物品：type 为 ItemType。
    /// </summary>
    public class Item_Award : BeanBuilder
    {
        public int ID;
        public int type;
        public string name;
        public string icon;
    }
}
