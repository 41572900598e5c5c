/*
 * Offers a random treasure reward, either golden dragon eggs (type 1) or added FiveEarningTime
 * (type 2), paid for with a video ad or a fixed diamond price. OnOpen rolls the type from weights
 * that depend on how many empty cells MainView reports, then shows the matching panel. Both
 * payment paths end in GetReward, which sets isGetReward before closing, so OnClose logs a
 * close-without-reward event only when nothing was granted.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TreasureBoxView : ViewBase
{
    GameObject groupBox;
    GameObject groupEarning;
    GameObject groupDiamond;
    UIButton btnClose;
    UIButton btnVideo;
    UIButton btnDiamond;
    UILabel lblDiamonds;
    UILabel lblRewardDiamond;

    /// <summary>
    /// Set to 1 or 2 by GetRewardType; it decides which panel, ad trigger, log event and reward
    /// apply.
    /// </summary>
    int rewardType;
    bool isGetReward = false;
    List<MergeItemData> listMergeItem = new List<MergeItemData>();

    protected override void InitView()
    {
        base.InitView();
        groupBox = transform.Find("GroupInfo/GroupBox").gameObject;
        groupEarning = transform.Find("GroupInfo/GroupEarning").gameObject;
        groupDiamond = transform.Find("GroupInfo/GroupDiamond").gameObject;
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        btnVideo = transform.Find("GroupButton/btnVideo").GetComponent<UIButton>();
        btnDiamond = transform.Find("GroupButton/btnDiamond").GetComponent<UIButton>();
        lblDiamonds = transform.Find("GroupButton/btnDiamond/lblMoney").GetComponent<UILabel>();
        lblRewardDiamond = transform.Find("GroupInfo/GroupDiamond/lblDes").GetComponent<UILabel>();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        btnVideo.onClick.Add(new EventDelegate(OnBtnVideoClick));
        btnDiamond.onClick.Add(new EventDelegate(OnBtnDiamondClick));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
        btnDiamond.onClick.Clear();
        btnVideo.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        isGetReward = false;
        btnDiamond.isEnabled = true;
        // This is the displayed price; OnBtnDiamondClick charges the same amount.
        lblDiamonds.text = GameConfigSelf.TreasureRewardDiamond.ToString();
        rewardType = GetRewardType();
        if (rewardType == 1)
        {
            groupBox.SetActive(true);
            groupEarning.SetActive(false);
            groupDiamond.SetActive(false);
            btnDiamond.gameObject.SetActive(true);
            SDKManager.LogEvent("OpenEgg", string.Empty);
        }
        else if (rewardType == 2)
        {
            groupBox.SetActive(false);
            groupEarning.SetActive(true);
            groupDiamond.SetActive(false);
            btnDiamond.gameObject.SetActive(true);
            SDKManager.LogEvent("OpenGold", string.Empty);
        }
    }

    /// <summary>
    /// Builds a list with dragonWeight entries of 1 and earningWeight entries of 2, shuffles it,
    /// and picks a random index below the total. Example: weights 3 and 1 give four entries, so
    /// type 1 comes back three times in four. At least one weight must be positive, or the pick
    /// indexes an empty list.
    /// </summary>
    int GetRewardType()
    {
        List<CellItem> listNullCellItem = SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").GetNullCellItem();
        // The weights come from the row that matches the number of empty cells MainView returns.
        TreasureGiftData tgData = ModuleManager.GetTreasureGiftModule().GetTreasureGiftDataByCellCount(listNullCellItem.Count);
        int weightCount = tgData.Data.dragonWeight + tgData.Data.earningWeight;
        List<int> rewardList = new List<int>();
        for (int i = 0; i < tgData.Data.dragonWeight; i++)
            rewardList.Add(1);
        for (int i = 0; i < tgData.Data.earningWeight; i++)
            rewardList.Add(2);
        rewardList = ViewTools.RandomList(rewardList);
        int rewardIndex = UnityEngine.Random.Range(0, weightCount);
        return rewardList[rewardIndex];
    }
    public override void OnClose()
    {
        base.OnClose();
        if (!isGetReward)
        {
            SDKManager.LogEvent("RewardBox_Close", string.Empty);
        }
    }

    void OnBtnCloseClick()
    {
        OnClose();
    }

    void OnBtnVideoClick()
    {
        if (rewardType == 1)
        {
            SDKManager.Instance.ShowRewardAd(ZALBEDORPoints.ADTrigger.Box_egg, btnVideo);
        }
        else if (rewardType == 2)
        {
            SDKManager.Instance.ShowRewardAd(ZALBEDORPoints.ADTrigger.Box_gold, btnVideo);
        }
    }

    void OnBtnDiamondClick()
    {
        // The price is checked and deducted here with no further confirmation; if there are too
        // few diamonds, only a tip is shown.
        if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= GameConfigSelf.TreasureRewardDiamond)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().Diamonds -= GameConfigSelf.TreasureRewardDiamond;
            if (rewardType == 1)
            {
                SDKManager.LogEvent("dia_box_egg_succeed", string.Empty);
            }
            else
            {
                SDKManager.LogEvent("dia_box_gold_succeed", string.Empty);
            }
            GetReward();
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
        }
    }

    void GetReward()
    {
        if (rewardType == 1)
        {
            // Type 1 adds four to the egg queue and starts MainView's golden dragon tween; type 2
            // adds the configured time and starts its earning tween.
            SingletonSelf<PlayerInfo>.GetSingleton().GoldenDragonEggQueue += 4;
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").OpenGoldenDragonTween();
        }
        else if (rewardType == 2)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime += GameConfigSelf.FiveEarningTime;
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").OpenFiveEarningTween();
        }
        // Set before OnClose so that this close is not logged as a close without a reward.
        isGetReward = true;
        OnClose();
    }

    /// <summary>
    /// Grants the rolled reward without charging diamonds, then closes the view.
    /// </summary>
    public void DoReward()
    {
        GetReward();
    }

    public override string GetViewName()
    {
        return "TreasureBoxView";
    }
}
