/*
 * Wraps one quest or achievement row and reads its saved state on each access rather than caching
 * it. Progress comes from a counter shared by every row with the same questType, so one counter
 * can complete several rows while each claim stays separate.
 */
using LocalModels.Bean;

/// <summary>
/// 一个任务或成就：进度按 questType 计（同类共用一个计数），是否已领按 id，都存于 PlayerPrefs
/// </summary>
public class QuestsData : ItemDataBase
{
    public const string Key_Progress = "QuestsProgress_";
    public const string Key_Receive = "QuestsReceive_";
    public Quests_Item Data;

    public QuestsData(Quests_Item data)
    {
        Data = data;
    }

    public int Progress
    {
        get { return PlayerPrefsTool.GetDataForInt(Key_Progress + Data.questType, 0); }
    }

    public bool IsComplete
    {
        // With target 10 and a counter of 12 this is true; the counter is not capped.
        get { return Progress >= Data.target; }
    }

    public bool IsReceive
    {
        get { return PlayerPrefsTool.GetDataForBool(Key_Receive + Data.id, false); }
        set { PlayerPrefsTool.SaveData(Key_Receive + Data.id, value); }
    }

    public CurrencyType RewardType
    {
        get { return (CurrencyType)Data.rewardType; }
    }

    public int RewardValue
    {
        get { return Data.rewardValue; }
    }
}
