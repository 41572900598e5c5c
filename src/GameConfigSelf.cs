/*
 * Holds the game's tuning values in one class: tags, event names, resource folders, icon and
 * effect names, tip texts, timings, rewards and lookup tables. Const fields are compiled into
 * every caller. Static fields such as VideoRewardCD and the tables are single shared values that
 * any code can reassign at run time. Static initializers run before a static field is first read,
 * and that is when TurntableColorList calls ViewTools.HexToColor; reading a const does not trigger
 * them.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameConfigSelf 
{   
    //Item
    public const string CellItemTag = "CellItem";               //Cell Item TAG
    public const string MergeItemTag = "MergeItem";             //Merge Item TAG
    
    //位置
    public const string RunwayEnter = "RunwayEnter";            //跑道入口Tag
    public const string RunwayEnd = "RunwayEnd";                //跑道出口Tag
    
    //EventMesaage
    public const string DeleteMergeItem = "DeleteMergeItem";
    public const string GoldTweenEnd = "GoldTweenEnd";

    //背包数量
    public const int CellMaxCount = 15;                   //背包最大格数

    //资源路径
    public const string ResourcesPath_Effect = "Prefab/Game/Effect/";
    /// <summary>
    /// Each folder path ends in a slash, so appending an asset name gives a full path without
    /// adding a separator.
    /// </summary>
    public const string ResourcesPath_UIView = "Prefab/Game/UI/UIView/";
    public const string ResourcesPath_UIItem = "Prefab/Game/UI/UIItem/";
    public const string ResourcesPath_Music = "Music/";

    //图标名称
    public const string GoldIconName = "UI_Icon_01";
    public const string DiamondsIconName = "UI_Icon_09";
    public const string RunwayIconName = "UI_Icon_05";
    public const string CellIconName = "UI_Icon_06";
    public const string VideoIconName = "UI_Icon_04";
    public const string LockIconName = "UI_Icon_02";

    //提示语
    public const string Tip_NoMoreViedo = "没有更多视频，请稍后再试";//Currently have no more viedo for serve,please retry later
    public const string Tip_MaxLevel = "现在是最高评分";
    public const string Tip_NoCell = "没有位置";
    public const string Tip_ShopGiftBox = "您刚收到免费的礼品盒。 稍后再回来！";
    public static string Tip_LackOfDiamonds = "钻石不足";
    public const string Tip_LevelUp = "更多空间已解锁！";        
    public const string Tip_PurchaseSuccess = "购买成功";
    public const string Tip_PurchasePurchase = "购买失败";
    public const string Tip_UnlockedFunction = "解锁龙等级.";

    //特效
    public const string Effect_GoldRain = "Effect_GoldRain";    
    public const string Effect_GoldShan = "Effect_GoldShan";    
    public const string Effect_Trailing = "Effect_tuowei";    
    public const string Effect_NewItem = "EffectNewItem";    
    public const string Effect_Sell = "Effect_Sell";    
    public const string Effect_GoldBom = "Effect_GoldBom";

    //创建Item时间
    public const int CreateItemMinTime = 30;
    /// <summary>
    /// Upper bound of the range that starts at CreateItemMinTime; InteralTime_Interal below copies
    /// that minimum, 30.
    /// </summary>
    public const int CreateItemMaxTime = 40; 

    //2倍时间
    public const int MaxDoubleTimeMultiple = 12;                //最大翻倍倍数
    public const int DoubleTime = 150;                          //触发2倍时间

    public const int DoubleSpeedDiamonds = 3;                   //领取2倍速度钻石
    public const int TreasureRewardDiamond = 3;                 //获得宝箱钻石
    /// <summary>
    /// Typed long, so int operands in arithmetic with it are promoted to long and sums do not wrap
    /// at int's 2,147,483,647.
    /// </summary>
    public const long NormalGold = 10000;                        //默认金币
    public const int NormalDiamond = 0;                         //默认钻石

    public const int OffLineRewardDiamond = 5;                  //离线领取钻石数 
    public const int TurntableRewardDiamond = 5;                //转盘领取钻石数       
    public const int BuyLevelUpDiamond = 3;                     //升级购买   
    public const int TurntableCount = 5;                        //转盘数量   
    /// <summary>
    /// 3 * 60 is evaluated once to 180; unlike the neighbouring consts, this static can be
    /// reassigned at run time.
    /// </summary>
    public static int VideoRewardCD = 3 * 60;                         //广告领取CD
    public static int GetVideoMaxItemLevel = 7;                 //视频获得Level
    public const int GetTreasureRewardMaxItemLevel = 4;         //宝箱获得Level

    public const int TreasureRewardCD = 85;                    //获得宝箱CD
    public const int TreasureRewardStartCD = 10;                //获得宝箱最早时间

    //离线时间
    public static int OffLineRewardTime = 45;           //进入后台离线时间
    public const int FiveEarningTime = 60;                      //离线领取时间

    // 钻石宝箱数
    public const int TreasureBoxRewardDiamond = 20;             //领取钻石数
    public const int BuyLevelUpOpenLevel = 6;                   //购买升级开启飞龙等级

    //离线钻石产出参数
    public static Dictionary<int, float> OffLineRewardTable = new Dictionary<int, float>()
    {
        {1, 0.5f},      //飞龙
        {2, 0.4f},      //走地龙
        {3, 0.4f},      //哥伦比亚绿龙
        {4, 0.3f},      //英国巨龙
        {5, 0.3f},      //黑龙
        {6, 0.1f},      //长寿龙
    };
    /// <summary>
    /// OffLineRewardTable above has only keys 1 through 6, and its indexer throws
    /// KeyNotFoundException for any other key.
    /// </summary>
    public const int MaxOffLineRewardTime = 6;                //计算离线收益不超过6小时
    public const int ShopLimitGiftTime = 20;                    //限制礼包CD


    /// <summary>
    /// If ViewTools.HexToColor throws for any entry, the type initializer fails and later reads of
    /// this class's static fields raise TypeInitializationException.
    /// </summary>
    public static List<Color> TurntableColorList = new List<Color>()
    {
        ViewTools.HexToColor("FF7900FF"),
        ViewTools.HexToColor("00FF4BFF"),
        ViewTools.HexToColor("DB00FFFF"),
        ViewTools.HexToColor("FF0000FF"),
        ViewTools.HexToColor("00FFFFFF"),
        ViewTools.HexToColor("F0FF00FF"),
        ViewTools.HexToColor("91FF00FF"),
        ViewTools.HexToColor("FF0064FF"),
    };

    //Function Unlock Text
    public const string FunctionUnlockText_Spin = "SPIN UNLOCK!";
    public const string FunctionUnlockText_Boosts = "BOOSTS UNLOCK!";
    public const string FunctionUnlockText_Quests = "QUESTS UNLOCK!";
    public const string FunctionUnlockText_NewScene = "NEWSCENE UNLOCK!";
    public const string FunctionUnlockText_Rank = "RANK UNLOCK!";
    //Game Push
    public const int Push_Game = 1001;
    /// <summary>
    /// Only Push_Game (1001) is present; an indexer lookup with any other id throws
    /// KeyNotFoundException.
    /// </summary>
    public static Dictionary<int,string> PushTable  = new Dictionary<int,string>()
    {
        {Push_Game, "Come and command your dragon army!"}
    };
    /// <summary>
    /// 让玩家离开超过未登录时长的时间后
    /// </summary>
    public static int InteralTimes = 180;
    /// <summary>
    /// 需要多少游戏分数相差多少游戏分数
    /// </summary>
    public static int[] GameLevelPoints = new int[]{ 4, 8,};

    /// <summary>
    /// The first element reuses TreasureRewardStartCD, giving { 10, 4, 3 }, so changing that const
    /// also changes this entry.
    /// </summary>
    public static int[] GameTimesInteral = new int[]{ TreasureRewardStartCD, 4, 3,};
    public static int UnlockSceneDragonLevel = 8;           //解锁新周年场景

    //背景渐变颜色
    public static Color[] MainBGColors = new Color[]{new Color(28 / 255f, 135 / 255f, 209 / 255f, 1), new Color(167 / 255f, 208 / 255f, 67 / 255f, 1)};
    /// <summary>
    /// The byte channels are divided by 255f because Color takes floats from 0 to 1, and the f
    /// suffix keeps this from being integer division, which would give 0. The alpha 141/255f is
    /// about 0.55, so these colors are partly transparent, unlike MainBGColors, whose alpha is 1.
    /// </summary>
    public static Color[] MainRunBGColors = new Color[]{new Color(25 / 255f, 70 / 255f, 109 / 255f, 141 / 255f), new Color(88 / 255f, 113 / 255f, 37 / 255f, 141.0f / 255f)};

    //钻石计算
    //新手引导奖励
    public static int Player_Level_Reward_Diamon = 3;          //获得奖励钻石
    public static int Player_Level_Reward = 2;                  //条件最大值
    /// <summary>
    /// The "*3" here is written out by hand and does not read Player_Level_Reward_Diamon, so
    /// changing that amount leaves this text unchanged.
    /// </summary>
    public static string Player_Guide_Reward_Desc = "Get diamonds *3";//新手引导领取奖励描述
    public static string Get_Reward_Desc = "Get diamonds *";    //领取奖励描述

    public static int RewardGoldGudieSec = 180;                 //前几秒要求等级
    public static int RewardGoldCD = 300;                       //领取CD

    /// <summary>
    /// Starts at 30, copied from CreateItemMinTime; later reassigning this static does not affect
    /// the const.
    /// </summary>
    public static int InteralTime_Interal = CreateItemMinTime;          //期待滴答声间隔
    public static int InteralTime_None_Input_Interal = 20;     //角色长时间未操作间隔

    public static int RewardDiamon_Interal_Min = 1;             //钻石随机最小
    public static int RewardDiamon_Interal_Max = 3;             //钻石随机最大

    //达到Level开始解锁离线检测

    public static int UnlockCheckIdleInteralDragonLvl = 4;    //解锁离线状态
    public const int IsCompleteDragonLevel = 8;     //新手引导是否完成，龙等级到8
    /// <summary>
    /// Holds three entries, keys 0, 1 and 2 mapping to 9, 49 and 99; the indexer throws for any
    /// other key.
    /// </summary>
    public static Dictionary<int, int> UnlockCellDiamonds = new Dictionary<int, int>(){
        {0, 9},
        {1, 49},
        {2, 99},
    };
}
