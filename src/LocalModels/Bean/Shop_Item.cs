namespace LocalModels.Bean
{
    /// <summary>
    /// 商店中的一条龙：itemID 是龙的等级，金币价随购买次数按 priceRise 上涨。
    /// </summary>
    public class Shop_Item : BeanBuilder
    {
        public int id;
        public int itemID;
        public double goldPrice;
        public double priceRise;
        public int diamondPrice;
    }
}
