/*
 * Lists every quest and achievement whose reward has not been received, under two section titles
 * that share one grid, with gold and diamond counters at the top. OnOpen fills the counters and
 * calls OnRefreshList, which reuses a growing pool of QuestsItem rows and instantiates only when
 * the pool runs short. Events registered in OnRegisterEvent and removed in OnCancelEvent rebuild
 * the list, update single rows from QuestsModule change notices, set or animate the counters, and
 * show a reward popup. Group_Complish is shown when nothing is left to display.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// 任务界面
/// </summary>
public class QuestsView : ViewBase
{
    [HideInInspector]
    public UIScrollView scrollView;
    private UIGrid grid;
    private GameObject Group_Complish;

    private UIButton btnClose;
    private UILabel lblGoldValue;
    private UILabel lblDiamondValue;
    private Transform questsTitle;
    private Transform achievementTitle;
    private AddCurrencyTween.Currency currency;
    /// <summary>
    /// Pool of rows shared by quests and achievements; it only grows, and rows that are not needed
    /// are hidden rather than destroyed.
    /// </summary>
    private List<QuestsItem> listQuestsItem = new List<QuestsItem>();
    protected override void InitView()
    {
        base.InitView();
        scrollView = transform.Find("GroupList/Scroll View").GetComponent<UIScrollView>();
        grid = transform.Find("GroupList/Scroll View/Grid").GetComponent<UIGrid>();
        Group_Complish = transform.Find("Group_Complish").gameObject;
        lblGoldValue = transform.Find("GroupUp/lblGoldValue").GetComponent<UILabel>();
        lblDiamondValue = transform.Find("GroupUp/lblDiamondsValue").GetComponent<UILabel>();
        btnClose = transform.Find("GroupClose/btnClose").GetComponent<UIButton>();
        questsTitle = transform.Find("GroupList/Scroll View/Grid/Group_Title1");
        achievementTitle = transform.Find("GroupList/Scroll View/Grid/Group_Title2");
    }
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnReceiveQuestsReward, OnReceiveQuestsReward);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnRefreshQuestsList, OnRefreshList);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);

        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        QuestsModule.OnQuestsDataChangeEvent += OnQuestsDataChange;
    }

    private void OnBtnCloseClick()
    {
        OnClose();
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnReceiveQuestsReward, OnReceiveQuestsReward);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnRefreshQuestsList, OnRefreshList);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        QuestsModule.OnQuestsDataChangeEvent -= OnQuestsDataChange;
        btnClose.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        // Raises the clipped list panel one depth above this view's panel so the rows draw on top
        // of it.
        scrollView.panel.depth = transform.GetComponent<UIPanel>().depth + 1;
        lblGoldValue.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().Gold);
        lblDiamondValue.text = SingletonSelf<PlayerInfo>.GetSingleton().Diamonds.ToString();
        OnRefreshList(null);
    }


    /// <summary>
    /// The argument is ignored. index counts the rows filled so far across both lists and doubles
    /// as the pool slot, so quests take the first slots and achievements continue after them.
    /// </summary>
    public void OnRefreshList(object value)
    {
        QuestsItem questItem = null;
        int index = 0;

        // Hides every pooled row first; only the rows reused below are switched back on.
        for (int i = 0; i < listQuestsItem.Count; i++)
        {
            listQuestsItem[i].SetActive(false);
        }

        int questsCount = 0;
        for (int i = 0; i < ModuleManager.GetQuestsModule().listQuestsData.Count; i++)
        {
            // Quests whose reward was received are dropped from the view entirely.
            if (ModuleManager.GetQuestsModule().listQuestsData[i].IsReceive)
            {
                continue;
            }

            if (index >= listQuestsItem.Count)
            {
                questItem = GameObject.Instantiate(ResourceManager.Load<QuestsItem>("Prefab/Game/UI/UIItem/QuestsItem"));
                questItem.transform.parent = grid.transform;
                questItem.transform.localScale = Vector3.one;
                questItem.transform.localPosition = Vector3.zero;
                questItem.OnRefresh(ModuleManager.GetQuestsModule().listQuestsData[i]);
                // Sibling 0 is the quest title, so the n-th quest row goes at n+1; with two quests
                // the rows land at 1 and 2.
                questItem.transform.SetSiblingIndex(index + 1);
                listQuestsItem.Add(questItem);
            }
            else
            {
                listQuestsItem[index].OnRefresh(ModuleManager.GetQuestsModule().listQuestsData[i]);
                listQuestsItem[index].SetActive(true);
            }
            questsCount++;
            index++;
        }

        // With no open quests the quest title is pushed to the end and hidden, and the achievement
        // title moves to the top; otherwise the quest title is shown again at the top.
        if (index == 0)
        {
            questsTitle.SetAsLastSibling();
            questsTitle.gameObject.SetActive(false);
            achievementTitle.SetAsFirstSibling();
        }
        else
        {
            questsTitle.gameObject.SetActive(true);
            questsTitle.SetAsFirstSibling();
            // Places the achievement title straight after the quest rows, e.g. at 3 when two
            // quests occupy 1 and 2.
            achievementTitle.SetSiblingIndex(index + 1);
        }

        int achievementCount = 0;
        for (int i = 0; i < ModuleManager.GetQuestsModule().listAchievementData.Count; i++)
        {
            if (ModuleManager.GetQuestsModule().listAchievementData[i].IsReceive)
            {
                continue;
            }

            // New achievement rows are appended as last siblings, while reused rows keep the
            // sibling slot they already had.
            if (index >= listQuestsItem.Count)
            {
                questItem = GameObject.Instantiate(ResourceManager.Load<QuestsItem>("Prefab/Game/UI/UIItem/QuestsItem"));
                questItem.transform.parent = grid.transform;
                questItem.transform.localScale = Vector3.one;
                questItem.transform.localPosition = Vector3.zero;
                questItem.OnRefresh(ModuleManager.GetQuestsModule().listAchievementData[i]);
                questItem.transform.SetAsLastSibling();
                listQuestsItem.Add(questItem);
            }
            else
            {
                listQuestsItem[index].OnRefresh(ModuleManager.GetQuestsModule().listAchievementData[i]);
                listQuestsItem[index].SetActive(true);
            }
            achievementCount++;
            index++;
        }

        // Runs after the achievement loop so the hidden quest title ends up last again, behind any
        // achievement rows that were appended after it.
        if (questsCount == 0)
        {
            questsTitle.SetAsLastSibling();
            questsTitle.gameObject.SetActive(false);
        }

        // With no open achievements, their title is hidden and moved to the end, out of the way of
        // the quest rows.
        if (achievementCount == 0)
        {
            achievementTitle.gameObject.SetActive(false);
            achievementTitle.SetAsLastSibling();
        }
        else
            achievementTitle.gameObject.SetActive(true);

        // Lays the grid out again after the sibling changes; the completion group appears only
        // when neither list produced a row.
        grid.Reposition();
        Group_Complish.SetActive(index == 0);
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    private void OnReceiveQuestsReward(object value)
    {
        // The payload must be a QuestsData; rewards other than diamonds or gold show no popup.
        QuestsData data = (QuestsData)value;
        if (data.RewardType == CurrencyType.Diamonds)
        {
            currency = AddCurrencyTween.Currency.Diamond;
            RewardView.ShowReward("UI_zhuanpan_icon_04", string.Format("+{0}", data.RewardValue), OnBtnRewardClick);
        }
        else if (data.RewardType == CurrencyType.Gold)
        {
            currency = AddCurrencyTween.Currency.Gold;
            RewardView.ShowReward("UI_Icon_13", string.Format("+{0}", data.RewardValue), OnBtnRewardClick);
        }
    }

    private void OnBtnRewardClick()
    {
    }

    private void OnQuestsDataChange(List<QuestsData> listChangeData)
    {
        // Each changed entry is matched to its row by Data.id and refreshed in place, without
        // rebuilding the list.
        for (int i = 0; i < listChangeData.Count; i++)
            GetItemByID(listChangeData[i].Data.id).OnRefresh(listChangeData[i]);
    }

    private QuestsItem GetItemByID(int id)
    {
        for (int i = 0; i < listQuestsItem.Count; i++)
        {
            // Rows whose Data is null are skipped; null is returned when no row matches.
            if (listQuestsItem[i].Data != null && listQuestsItem[i].Data.Data.id == id)
            {
                return listQuestsItem[i];
            }
        }
        return null;
    }

    private void OnGoldChange(object value)
    {
        // The payload is an object array of three boxed doubles (start value, end value and
        // duration), which are handed to the gold label animation.
        object[] objArr = (object[])value;
        double from = (double)objArr[0];
        double to = (double)objArr[1];
        double duration = (double)objArr[2];

        GameManager.Instance.OnGoldLabelAni(lblGoldValue, from, to, duration);
    }

    private void OnDiamondsChange(object value)
    {
        // Diamonds arrive as a boxed int and are written straight to the label, without the
        // animation used for gold.
        int diamonds = (int)value;
        lblDiamondValue.text = diamonds.ToString();
    }
}
