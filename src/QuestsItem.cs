/*
 * Binds one row of the quest list to a QuestsData and pays out its reward. OnRefresh fills the
 * labels and keeps the data for the click handler, so it must run before the button is used. A
 * click adds the reward to the player, fires OnReceiveQuestsReward with the data, and then lets
 * QuestsModule mark the row claimed and refresh the list.
 */
using UnityEngine;

/// <summary>
/// 任务界面的一行
/// </summary>
public class QuestsItem : ItemBase
{
    public QuestsData Data;
    private UILabel lblDesc;
    private UILabel lblProgress;
    private UISprite picRewardIcon;
    private UILabel lblRewardValue;
    private UIButton btnReceive;

    protected override void Init()
    {
        base.Init();
        lblDesc = transform.Find("lblDesc").GetComponent<UILabel>();
        lblProgress = transform.Find("lblProgress").GetComponent<UILabel>();
        picRewardIcon = transform.Find("picRewardIcon").GetComponent<UISprite>();
        lblRewardValue = transform.Find("lblRewardValue").GetComponent<UILabel>();
        btnReceive = transform.Find("btnReceive").GetComponent<UIButton>();
    }

    protected override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnReceive.onClick.Add(new EventDelegate(OnBtnReceiveClick));
    }

    protected override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnReceive.onClick.Clear();
    }

    public void OnRefresh(QuestsData data)
    {
        Data = data;
        lblDesc.text = data.Data.desc;
        // The shown progress is capped at the target, so a counter of 12 against a target of 10
        // shows 10/10.
        lblProgress.text = string.Format("{0}/{1}", Mathf.Min(data.Progress, data.Data.target), data.Data.target);
        picRewardIcon.spriteName = data.RewardType == CurrencyType.Diamonds ? "UI_zhuanpan_icon_04" : "UI_Icon_13";
        lblRewardValue.text = data.RewardValue.ToString();
        // The button stays disabled before the target is reached and again once the reward is
        // claimed.
        btnReceive.isEnabled = data.IsComplete && !data.IsReceive;
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    private void OnBtnReceiveClick()
    {
        PlayerInfo player = SingletonSelf<PlayerInfo>.GetSingleton();
        if (Data.RewardType == CurrencyType.Diamonds)
            player.Diamonds += Data.RewardValue;
        else
            player.Gold += Data.RewardValue;
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnReceiveQuestsReward, Data);
        ModuleManager.GetQuestsModule().ReceiveReward(Data);
    }
}
