/*
 * Collects screen identifiers as const strings, one per view, so code names a view through a
 * compiler-checked field instead of a repeated literal. Each value is spelled exactly like its
 * field, and renaming one without the other breaks that match.
 */
using UnityEngine;

public class ViewName 
{
    /// <summary>
    /// Being const, these values are compiled into every place that uses them, and the class holds
    /// no instance state even though it is not declared static.
    /// </summary>
    public const string MainView = "MainView"; //主界面
    public const string ShopView = "ShopView"; //商店界面
    public const string ShopGiftView = "ShopGiftView"; //商店礼包界面
    public const string DoubleSpeedView = "DoubleSpeedView"; // 2倍速界面
    public const string LevelUpView = "LevelUpView"; //级别升级界面
    public const string OffLineRewardView = "OffLineRewardView"; //离线奖励界面
    public const string UnLockNewMergeView = "UnLockNewMergeView"; //合成解锁界面
    public const string NewUserGuideView = "NewUserGuideView"; //新手引导界面
    public const string TipsView = "TipsView"; //提示界面
    public const string LoadingStoreView = "LoadingStoreView"; //加载界面
    public const string QuitView = "QuitView"; //退出界面
    public const string VideoGetMergeItemView = "VideoGetMergeItemView"; //视频获得龙蛋界面
    public const string TreasureBoxView = "TreasureBoxView"; // 宝箱界面
    public const string ComingSoonView = "ComingSoonView"; // 敬请期待界面
    public const string MenuView = "MenuView"; // 菜单界面
    public const string RewardView = "RewardView"; // 奖励界面
    public const string FunctionUnLockView = "FunctionUnLockView"; // 功能解锁界面
    public const string BuyLevelUpView = "BuyLevelUpView"; // 购买升级界面
    public const string TurntableView = "TurntableView"; // 转盘界面
    public const string QuestsView = "QuestsView"; // 任务界面
    public const string QuestDataView = "QuestDataView"; // 任务数据界面
    public const string SettingView = "SettingView"; // 设置界面
    public const string RankView = "RankView"; // 排行榜界面
    public const string DiscountPopupView = "DiscountPopupView"; // 首次打折礼包弹窗
    public const string InsertScreenView = "InsertScreenView"; // 插屏广告
    public const string UnLockCellView = "UnLockCellView"; // 花钻解锁格子

}
