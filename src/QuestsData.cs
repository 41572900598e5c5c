using LocalModels.Bean;

/// <summary>
/// 一个任务或成就
/// </summary>
public class QuestsData : ItemDataBase
{
    public Quests_Item Data;

    public QuestsData(Quests_Item data)
    {
        Data = data;
    }

    public bool IsComplete
    {
        get { return false; }
    }

    public bool IsReceive
    {
        get { return false; }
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
