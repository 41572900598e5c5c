namespace ZALBEDORPoints
{
    /// <summary>
    /// 激励视频的来源：看完后奖励交给哪个界面
    /// </summary>
    public enum ADTrigger
    {
        Upgrade,    //购买升级
        Getdragon,  //商店视频龙
        /// <summary>
        /// Box_egg and Box_gold both pay through TreasureBoxView.DoReward.
        /// </summary>
        Box_egg,    //宝箱龙蛋
        Box_gold,   //宝箱收益
    }
}
