/*
 * Splits the quest table into quests (kind 0) and achievements (any other kind) and keeps their
 * shared counters up to date from game events. A merge raises counter 1 and may raise counter 3,
 * and a purchased item raises counter 2. Each write goes to PlayerPrefs, tells listeners which
 * unclaimed rows of that type changed, and asks ViewTools to recheck completion.
 */
using System;
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;

/// <summary>
/// 任务与成就：questType 1 合成次数、2 购买龙的次数、3 合成出的最高等级
/// </summary>
public class QuestsModule
{
    public static event Action<List<QuestsData>> OnQuestsDataChangeEvent;
    public List<QuestsData> listQuestsData = new List<QuestsData>();
    public List<QuestsData> listAchievementData = new List<QuestsData>();

    public QuestsModule()
    {
        foreach (Quests_Item item in LocalModelManager.GetSingleton().GetQuests_ItemModelInstance().GetAllElement())
        {
            if (item.kind == 0)
                listQuestsData.Add(new QuestsData(item));
            else
                listAchievementData.Add(new QuestsData(item));
        }
        // The listeners are registered in the constructor, so counting starts as soon as the
        // module exists.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnItemMerge, OnItemMerge);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.CreateMergeItem, OnCreateMergeItem);
    }

    private void OnItemMerge(object value)
    {
        SetProgress(1, GetProgress(1) + 1);
        // Counter 3 keeps a high-water mark: merging to level 5 while it holds 7 leaves it at 7.
        int level = ((MergeItem)value).mergeItemData.Data.level;
        if (level > GetProgress(3))
            SetProgress(3, level);
    }

    private void OnCreateMergeItem(object value)
    {
        object[] args = (object[])value;
        // Only purchases count; items created any other way return before the counter changes.
        if ((CreateItemType)args[0] != CreateItemType.Buy)
            return;
        SetProgress(2, GetProgress(2) + 1);
    }

    private int GetProgress(int questType)
    {
        return PlayerPrefsTool.GetDataForInt(QuestsData.Key_Progress + questType, 0);
    }

    private void SetProgress(int questType, int progress)
    {
        PlayerPrefsTool.SaveData(QuestsData.Key_Progress + questType, progress);
        List<QuestsData> listChange = new List<QuestsData>();
        foreach (QuestsData data in listQuestsData)
        {
            if (data.Data.questType == questType && !data.IsReceive)
                listChange.Add(data);
        }
        foreach (QuestsData data in listAchievementData)
        {
            if (data.Data.questType == questType && !data.IsReceive)
                listChange.Add(data);
        }
        // Listeners get only unclaimed rows of this type, and nothing is raised when there are
        // none.
        if (OnQuestsDataChangeEvent != null && listChange.Count > 0)
            OnQuestsDataChangeEvent(listChange);
        ViewTools.CheckQuestsIsComplete();
    }

    /// <summary>
    /// 领取之后：记为已领，刷新列表与红点
    /// </summary>
    public void ReceiveReward(QuestsData data)
    {
        data.IsReceive = true;
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnRefreshQuestsList, null);
        ViewTools.CheckQuestsIsComplete();
    }
}
