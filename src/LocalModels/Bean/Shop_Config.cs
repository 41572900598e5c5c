namespace LocalModels.Bean
{
    /// <summary>
    /// 礼包商店的一项：type 1 礼包、2 钻石、3 去广告；getWay 1 走支付，否则花钻石；rewardID 为 奖励ID:数量 以 ; 分隔。
    /// </summary>
    public class Shop_Config : BeanBuilder
    {
        public int ID;
        public int type;
        public int sortIndex;
        public int isSuper;
        public string icon;
        public int cost;
        public string nameIndex;
        public int getWay;
        public int pointID;
        public string rewardID;
        public string desc;
    }
}
