using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;

/// <summary>
/// 玩家数据：存于 PlayerPrefs，改动时派发对应事件。
/// </summary>
public class PlayerInfo : SingletonSelf<PlayerInfo>
{
    private const string Key_Gold = "Gold";
    private const string Key_Diamonds = "Diamonds";
    private const string Key_IsRemoveAD = "IsRemoveAD";
    private const string Key_Level = "Level";
    private const string Key_UnLockMaxItemLevel = "UnLockMaxItemLevel";
    private const string Key_BuyLevelUpProbability = "BuyLevelUpProbability";
    private const string Key_TotalEarnings = "TotalEarnings";
    private const string Key_GoldenDragonEggQueue = "GoldenDragonEggQueue";
    private const string Key_FiveEarningTime = "FiveEarningTime";
    /// <summary>
    /// Seconds the gold label counts up for on a change.
    /// </summary>
    private const double GoldTweenDuration = 0.5;

    private double scendGold;
    private RankData rankData;

    private List<Player_Item> playerTemp;

    public List<Player_Item> listPlayerTemp
    {
        get
        {
            // The table does not change, so its rows are copied into the list once.
            if (playerTemp == null)
                playerTemp = new List<Player_Item>(LocalModelManager.GetSingleton().GetPlayer_ItemModelInstance().GetAllElement());
            return playerTemp;
        }
    }

    /// <summary>
    /// A new start: what is kept lives in PlayerPrefs, what the running board makes starts at zero.
    /// </summary>
    public void Load()
    {
        scendGold = 0;
        rankData = null;
    }

    public double Gold
    {
        get { return PlayerPrefsTool.GetDataForDouble(Key_Gold, GameConfigSelf.NormalGold); }
        set
        {
            double old = Gold;
            PlayerPrefsTool.SaveData(Key_Gold, value);
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnGoldChange, old, value, GoldTweenDuration);
        }
    }

    public int Diamonds
    {
        get { return PlayerPrefsTool.GetDataForInt(Key_Diamonds, GameConfigSelf.NormalDiamond); }
        set
        {
            PlayerPrefsTool.SaveData(Key_Diamonds, value);
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnDiamondsChange, value);
        }
    }

    public bool IsRemoveAD
    {
        get { return PlayerPrefsTool.GetDataForBool(Key_IsRemoveAD, false); }
        set { PlayerPrefsTool.SaveData(Key_IsRemoveAD, value); }
    }

    public int Level
    {
        get { return PlayerPrefsTool.GetDataForInt(Key_Level, 1); }
        set { PlayerPrefsTool.SaveData(Key_Level, value); }
    }

    public int UnLockMaxItemLevel
    {
        get { return PlayerPrefsTool.GetDataForInt(Key_UnLockMaxItemLevel, 1); }
        set { PlayerPrefsTool.SaveData(Key_UnLockMaxItemLevel, value); }
    }

    public int BuyLevelUpProbability
    {
        get { return PlayerPrefsTool.GetDataForInt(Key_BuyLevelUpProbability, 0); }
        set { PlayerPrefsTool.SaveData(Key_BuyLevelUpProbability, value); }
    }

    /// <summary>
    /// Gold the runway earns a second.
    /// </summary>
    public double ScendGold
    {
        get { return scendGold; }
        set
        {
            scendGold = value;
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnScendGoldChange, ViewTools.GoldToString(value));
        }
    }

    public double TotalEarnings
    {
        get { return PlayerPrefsTool.GetDataForDouble(Key_TotalEarnings, 0); }
        set
        {
            PlayerPrefsTool.SaveData(Key_TotalEarnings, value);
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnTotalEarningsChange, value);
        }
    }

    /// <summary>
    /// Golden dragon eggs waiting for a free cell.
    /// </summary>
    public int GoldenDragonEggQueue
    {
        get { return PlayerPrefsTool.GetDataForInt(Key_GoldenDragonEggQueue, 0); }
        set { PlayerPrefsTool.SaveData(Key_GoldenDragonEggQueue, value); }
    }

    /// <summary>
    /// Seconds of five-times earnings left.
    /// </summary>
    public int FiveEarningTime
    {
        get { return PlayerPrefsTool.GetDataForInt(Key_FiveEarningTime, 0); }
        set { PlayerPrefsTool.SaveData(Key_FiveEarningTime, value); }
    }

    public Player_Item GetDataByLevel(int level)
    {
        return LocalModelManager.GetSingleton().GetPlayer_ItemModelInstance().GetElementById(level);
    }

    /// <summary>
    /// The player's own leaderboard entry, made by InitMyRankData.
    /// </summary>
    public RankData RankData
    {
        get { return rankData; }
    }

    /// <summary>
    /// Ranks the player by total earnings among the table's entries: the first entry the player
    /// outscores gives up its place.
    /// </summary>
    public void InitMyRankData()
    {
        IList<Rank_Item> list = LocalModelManager.GetSingleton().GetRank_ItemModelInstance().GetAllElements();
        int rankIndex = list.Count + 1;
        for (int i = 0; i < list.Count; i++)
        {
            if (TotalEarnings >= list[i].score)
            {
                rankIndex = list[i].RankIndex;
                break;
            }
        }
        Rank_Item item = new Rank_Item();
        item.RankIndex = rankIndex;
        item.name = "我";
        item.score = TotalEarnings;
        item.icon = "UI_Head_01";
        rankData = new RankData(item);
    }
}
