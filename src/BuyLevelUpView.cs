/*
 * Offers to upgrade a just-bought merge item to a higher level, paid with diamonds or a rewarded
 * ad. OnOpen receives the bought item, picks the target level through GetUpLevel from what is on
 * the board, and fills both icons and labels. Paying goes through GetRewardResult, which sets
 * isLevelUp, plays the tween and closes after half a second. OnClose then fires CreateMergeItem
 * with the upgraded or the original level, so the player gets an item whether or not they pay.
 * GameManager.isItemLevelUping stays true from OnOpen until OnClose.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuyLevelUpView : ViewBase
{
    private UISprite picNewIcon;
    private UISprite picNowIcon;
    private UILabel lblLevel;
    private UILabel lblNewLevel;
    private UIButton btnDiamond;
    private UIButton btnVideo;
    private UIButton btnClose;
    private UILabel lblDiamond;
    Transform groupInfo;
    private MergeItemData buyItemData;
    private MergeItemData newItemData;
    bool isLevelUp = false;
    /// <summary>
    /// Per-level count of board items in the four highest unlocked levels; rebuilt on each
    /// GetUpLevel call.
    /// </summary>
    Dictionary<int, int> dicItemList = new Dictionary<int, int>();
    
    protected override void InitView()
    {
        base.InitView();
        picNewIcon = transform.Find("GroupInfo/picNewIcon").GetComponent<UISprite>();
        picNowIcon = transform.Find("GroupInfo/picNowIcon").GetComponent<UISprite>();
        lblNewLevel = transform.Find("GroupInfo/lblNewLevel").GetComponent<UILabel>();
        lblLevel = transform.Find("GroupInfo/lblLevel").GetComponent<UILabel>();
        btnDiamond = transform.Find("GroupButton/btnDiamond").GetComponent<UIButton>();
        btnVideo = transform.Find("GroupButton/btnVideo").GetComponent<UIButton>();
        btnClose = transform.Find("GroupButton/btnClose").GetComponent<UIButton>();
        lblDiamond = transform.Find("GroupButton/btnDiamond/lblMoney").GetComponent<UILabel>();
        groupInfo = transform.Find("GroupInfo");
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnDiamond.onClick.Add(new EventDelegate(OnBtnDiamondClick));
        btnVideo.onClick.Add(new EventDelegate(OnBtnVideoClick));
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        // Clear drops every delegate on each button, so a later OnRegisterEvent does not stack
        // duplicate handlers.
        btnDiamond.onClick.Clear();
        btnVideo.onClick.Clear();
        btnClose.onClick.Clear();
    }
    public override void OnOpen(object value)
    {
        isLevelUp = false;
        buyItemData =(MergeItemData) value;
        // Must run before the new-level label is set, because GetUpLevel is what assigns
        // newItemData.
        var newlevel = GetUpLevel(buyItemData.Data.level);
        var maxLevel = SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel;
        // The gap between the highest unlocked level and the bought level picks the cost row, e.g.
        // max 12 and bought 9 gives 3.
        var differenceValue = maxLevel - buyItemData.Data.level;
        var buyLevelUpData = ModuleManager.GetBuyLevelUpModule().GetDataByLevelDifference(differenceValue);
        // The label shows the diamond cost from the level-gap data, but OnBtnDiamondClick always
        // takes BuyLevelUpDiamond.
        lblDiamond.text = buyLevelUpData.Data.Diamond.ToString();
        var newMergeItemData = ModuleManager.GetMergeItemModule().GetDataByLevel(newlevel);
        picNewIcon.spriteName = newMergeItemData.Data.cellIconName;
        picNowIcon.spriteName = buyItemData.Data.cellIconName;
        lblNewLevel.text = "等级."+newItemData.Data.level.ToString();
        lblLevel.text = "等级." + buyItemData.Data.level.ToString();
        GameManager.isItemLevelUping = true;
        btnDiamond.gameObject.SetActive(true);
        btnVideo.gameObject.SetActive(true);
        ViewTools.ResetTweenElement(null, groupInfo, TweentriggerType._selected, 0);
        base.OnOpen(value);
    }

    /// <summary>
    /// Seeds a zero count for each of the four highest unlocked levels so the lookups below never
    /// miss a key, then counts board items at those levels. With exactly one item at the top level,
    /// the first empty level below it sets the roll range; otherwise the range is top-4 to top-2.
    /// Integer Random.Range excludes its upper bound, hence maxLevel + 1. Example: top 10, one item
    /// at 10, none at 9 gives 6 to 8; with a bought level of 7, a roll of 6 becomes 8. It also
    /// stores newItemData.
    /// </summary>
    private int GetUpLevel(int buyLevel)
    {
        dicItemList.Clear();
        var itemLevel = SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel;
        dicItemList[itemLevel] = 0;
        dicItemList[itemLevel - 1] = 0;
        dicItemList[itemLevel - 2] = 0;
        dicItemList[itemLevel - 3] = 0;
        var list = SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").listCellItem;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].IsHaveMergeItem())
            {
                if (list[i].GetItem.mergeItemData.Data.level == itemLevel || list[i].GetItem.mergeItemData.Data.level ==itemLevel-1||list[i].GetItem.mergeItemData.Data.level ==itemLevel-2||list[i].GetItem.mergeItemData.Data.level ==itemLevel-3)
                {
                    dicItemList[list[i].GetItem.mergeItemData.Data.level]++;
                }
            }
        }

        var maxLevel = 0;
        var minLevel = 0;
        var xLevel = 0;
        if (dicItemList[itemLevel] == 1)
        {
            if (dicItemList[itemLevel-1] == 0)
            {
                maxLevel = itemLevel - 2;
                minLevel = itemLevel - 4;
            }
            else if (dicItemList[itemLevel - 2] == 0)
            {
                maxLevel = itemLevel - 2;
                minLevel = itemLevel - 5;
            }
            else if (dicItemList[itemLevel - 3] == 0)
            {
                maxLevel = itemLevel - 3;
                minLevel = itemLevel - 5;
            }
            else
            {
                maxLevel = itemLevel - 3;
                minLevel = itemLevel - 6;
            }
        }
        else
        {
            maxLevel = itemLevel - 2;
            minLevel = itemLevel - 4;
        }
        xLevel = Random.Range(minLevel, maxLevel + 1);
        // Keeps the result strictly above the bought level, even when that goes past the rolled
        // range.
        if (xLevel <= buyLevel)
        {
            xLevel = buyLevel + 1;
        }
        newItemData = ModuleManager.GetMergeItemModule().GetDataByLevel(xLevel);
        return xLevel;
    }
    public override void OnClose()
    {
        base.OnClose();
        GameManager.isItemLevelUping=false;
        if (isLevelUp)
        {
            // Closing after paying creates the upgraded item; the close button creates the
            // originally bought one. ShopMergeItem skipped its own creation when it opened this
            // view.
            EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, CreateItemType.Buy, newItemData.Data.level);
        }
        else
        {
            EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, CreateItemType.Buy, buyItemData.Data.level);
        }
    }

    void OnBtnDiamondClick()
    {
        if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= GameConfigSelf.BuyLevelUpDiamond)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().Diamonds -= GameConfigSelf.BuyLevelUpDiamond;
            StartCoroutine(GetRewardResult());
        }
        else
        {
            // Too few diamonds only shows a tip, and the view stays open.
            TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
        }
    }

    void OnBtnVideoClick()
    {
        SDKManager.Instance.ShowRewardAd(ZALBEDORPoints.ADTrigger.Upgrade,btnVideo);
    }

    /// <summary>
    /// Public entry that grants the upgrade the same way the diamond button does, for callers
    /// outside this view.
    /// </summary>
    public void DoReward()
    {
        StartCoroutine(GetRewardResult());
    }
    private IEnumerator GetRewardResult()
    {
        // Hiding both buttons first stops a second payment during the half-second wait.
        btnDiamond.gameObject.SetActive(false);
        btnVideo.gameObject.SetActive(false);
        isLevelUp=true;
        ViewTools.PlayTweenElement(null, groupInfo, TweentriggerType._selected, 0);

        yield return new WaitForSeconds(0.5f);
        // isLevelUp is already true here, so OnClose creates the upgraded item.
        OnClose();
    }
    void OnBtnCloseClick()
    {
        OnClose();
    }

    public override string GetViewName()
    {
        return "BuyLevelUpView";
    }
}
