/*
 * Shows the shop as two tabbed lists: merge items, filtered to the highest dragon level reached,
 * and addition props. Each list is drawn by a pool of row objects that is reused across refreshes
 * and only ever grows. Button handlers are wired in OnRegisterEvent, while the gold, diamond and
 * prop-refresh listeners are added in OnOpen and removed in OnClose, so those two must stay
 * paired. OnOpen fills both lists before switching to the dragon tab, and the free-video marker is
 * placed only after the merge rows exist. A video reward takes two calls: OnVideoRewardItemID
 * stores the item id, then DoReward grants it and closes the view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using ZALBEDORPoints;
using UnityEngine.UI;

public class ShopView : ViewBase
{
    UIGrid shopGrid;
    UIButton btnClose;
    UILabel lblDiamond;
    UILabel lblGold;
    UIScrollView dragonScrollView;
    UIScrollView otherScrollView;
    UIButton btnAddDiamond;
    UIGrid otherGrid;
    UIButton btnDragonGrid;
    UIButton btnOtherGrid;
    UISprite picBg;
    /// <summary>
    /// Item id saved by OnVideoRewardItemID for DoReward, which resets it to -1 after use.
    /// </summary>
    int videoRewardId;
    /// <summary>
    /// Pool of merge-item rows under shopGrid; entries are never removed, only hidden by
    /// CloseAllItem and reused by OnRefresh.
    /// </summary>
    List<ShopMergeItem> listItem = new List<ShopMergeItem>();
    /// <summary>
    /// Pool of prop rows under otherGrid, handled the same way by OnRefreshOtherList and
    /// CloseAllAdditionPropItem.
    /// </summary>
    List<AdditionPropItem> listAdditionPropItem = new List<AdditionPropItem>();

    protected override void Awake()
    {
        base.Awake();
        IsMutex = false;
    }

    protected override void InitView()
    {
        base.InitView();
        shopGrid = transform.Find("GroupList/ScrollViewDragon/ShopGrid").GetComponent<UIGrid>();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        lblGold = transform.Find("GroupUp/lblGoldValue").GetComponent<UILabel>();
        lblDiamond = transform.Find("GroupUp/lblDiamondsValue").GetComponent<UILabel>();
        dragonScrollView = transform.Find("GroupList/ScrollViewDragon").GetComponent<UIScrollView>();
        otherScrollView = transform.Find("GroupList/ScrollViewOther").GetComponent<UIScrollView>();
        btnAddDiamond = transform.Find("GroupUp/btnAddDiamond").GetComponent<UIButton>();
        otherGrid = transform.Find("GroupList/ScrollViewOther/OtherGrid").GetComponent<UIGrid>();
        btnDragonGrid = transform.Find("GroupList/GroupButton/btnDragon").GetComponent<UIButton>();
        btnOtherGrid = transform.Find("GroupList/GroupButton/btnOther").GetComponent<UIButton>();
        picBg = transform.Find("GroupBackGround/picBg_").GetComponent<UISprite>();
        // The add-diamond button starts hidden, and nothing in this class shows it again.
        btnAddDiamond.gameObject.SetActive(false);
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // Unlike the listeners added in OnOpen, this one lasts from OnRegisterEvent to
        // OnCancelEvent.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.RefreshShopItem, OnShowFreeTag);
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        btnAddDiamond.onClick.Add(new EventDelegate(OnClickAddDiamon));
        btnDragonGrid.onClick.Add(new EventDelegate(OnBtnDragonGridClick));
        btnOtherGrid.onClick.Add(new EventDelegate(OnBtnOtherGridClick));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.RefreshShopItem, OnShowFreeTag);
        btnAddDiamond.onClick.Clear();
        btnClose.onClick.Clear();
        btnDragonGrid.onClick.Clear();
        btnOtherGrid.onClick.Clear();
    }

    public override void OnOpen()
    {
        base.OnOpen();
        //设置显示优先级处于主背景之上 
        dragonScrollView.panel.depth = GetComponent<UIPanel>().depth + 5;
        otherScrollView.panel.depth = GetComponent<UIPanel>().depth + 5;
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnAdditionPropRefresh, OnRefreshOtherList);
        // Order matters: OnRefresh builds the merge rows that OnShowFreeTag then scans, and both
        // list handlers ignore the null payloads passed here.
        OnRefresh();
        OnShowFreeTag(null);
        OnRefreshOtherList(null);
        // The view always opens on the dragon tab, and that call runs OnRefresh a second time.
        OnBtnDragonGridClick();
    }

    /// <summary>
    /// Shows the dragon list, hides the prop list, gives this tab the "_a" sprite pair and the
    /// other tab the "_b" pair, and rebuilds the merge rows; the other tab does the mirror image
    /// without a rebuild.
    /// </summary>
    void OnBtnDragonGridClick()
    {
        picBg.spriteName = "UI_shop_2";
        btnDragonGrid.normalSprite = "UI_Button_05_a-hui";
        btnDragonGrid.pressedSprite = "UI_Button_05_a-an";
        btnOtherGrid.normalSprite = "UI_Button_05_b-hui";
        btnOtherGrid.pressedSprite = "UI_Button_05_b-an";
        otherScrollView.gameObject.SetActive(false);
        dragonScrollView.gameObject.SetActive(true);
        OnRefresh();
    }

    void OnBtnOtherGridClick()
    {
        picBg.spriteName = "UI_shop_1";
        btnOtherGrid.normalSprite = "UI_Button_05_a-hui";
        btnOtherGrid.pressedSprite = "UI_Button_05_a-an";
        btnDragonGrid.normalSprite = "UI_Button_05_b-hui";
        btnDragonGrid.pressedSprite = "UI_Button_05_b-an";
        otherScrollView.gameObject.SetActive(true);
        dragonScrollView.gameObject.SetActive(false);
    }
    /// <summary>
    /// Places the free-video button on at most one row: every row is cleared, then the first row
    /// whose merge level equals videoGetLevel of the player's highest unlocked level gets it, and
    /// only while isVideoReward is true. Example: if videoGetLevel is 4, only the first level-4 row
    /// shows the button. Rows hidden by the last refresh are scanned too.
    /// </summary>
    void OnShowFreeTag(object value)
    {
        int freeLevel = ModuleManager.GetMergeItemModule().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel).Data.videoGetLevel;
        MergeItemData mid = null;
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].SetBtnVideoActive(false);
        }
        for (int i = 0; i < listItem.Count; i++)
        {
            mid = listItem[i].MData.GetMergeItemData;
            if (GameManager.Instance.isVideoReward && freeLevel == mid.Data.level)
            {
                listItem[i].SetBtnVideoActive(GameManager.Instance.isVideoReward);
                break;
            }
        }
    }

    /// <summary>
    /// Refreshes the currency labels, hides every pooled row, then shows one row per shop entry,
    /// reusing pooled rows before creating new ones. Example: with 3 pooled rows and 5 entries,
    /// rows 0 to 2 are reused and 2 are created; with 2 entries, row 2 stays hidden.
    /// </summary>
    private void OnRefresh()
    {
        lblDiamond.text = SingletonSelf<PlayerInfo>.GetSingleton().Diamonds.ToString();
        lblGold.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().Gold);
        CloseAllItem();
        List<ShopItemData> listData = ModuleManager.GetShopModule().listData;
        int maxDL = GameManager.Instance.GetMaxDragonLevel();
        // A max dragon level of 0 means no filter; otherwise entries above that level are dropped,
        // so maxDL 6 keeps entries with levels up to 6.
        List<ShopItemData> l_listData = maxDL == 0 ? listData : listData.FindAll(it => it.GetMergeItemData.Data.level <= maxDL);
        for (int i = 0; i < l_listData.Count; i++)
        {
            if (i >= listItem.Count)
            {
                ShopMergeItem item = Instantiate(ResourceManager.Load<ShopMergeItem>(string.Format("{0}ShopMergeItem", GameConfigSelf.ResourcesPath_UIItem)));
                item.transform.parent = shopGrid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                // Each row gets its index and the filtered total, not the full list count.
                item.OnRefresh(l_listData[i], i, l_listData.Count);
                listItem.Add(item);
            }
            else
            {
                listItem[i].gameObject.SetActive(true);
                listItem[i].OnRefresh(l_listData[i], i, l_listData.Count);
            }
        }
    }


    private void OnGoldChange(System.Object value)
    {
        // The payload must be an object[] of three doubles {old, new, duration}, or the casts throw.
        object[] tempValue = (object[])value;
        double old_v = (double)tempValue[0];
        double new_v = (double)tempValue[1];
        double duration = (double)tempValue[2];
        GameManager.Instance.OnGoldLabelAni(lblGold, old_v, new_v, duration);
    }

    void OnDiamondsChange(System.Object value)
    {
        // The payload must be a boxed int, and the label is set directly instead of being
        // formatted through ViewTools as gold is.
        int diamonds = (int)value;
        lblDiamond.text = diamonds.ToString();
    }

    void CloseAllItem()
    {
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].gameObject.SetActive(false);
        }
    }
    void OnBtnCloseClick()
    {
        // The view is closed before the game-times count and the interstitial check run.
        SingletonSelf<ViewManager>.GetSingleton().CloseView(GetViewName());
        GameManager.Instance.SetGameTimes();
        GameManager.Instance.CheckInterstitial();
    }

    public void OnVideoRewardItemID(int itemId)
    {
        videoRewardId = itemId;
    }
    /// <summary>
    /// Grants the stored video reward: it clears the pending-reward flag, requests a merge item of
    /// type Buy with the saved id, restarts the cooldown, and hides the video markers on MainView
    /// and on every row.
    /// </summary>
    public void DoReward()
    {
        GameManager.Instance.isVideoReward = false;
        EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, new object[] { CreateItemType.Buy, videoRewardId });
        GameManager.Instance.videoRewardCd = GameConfigSelf.VideoRewardCD;
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").ShopVideoRewardTitle(false);
        for (int i = 0; i < listItem.Count; i++)
            listItem[i].SetBtnVideoActive(false);
        // The popup reads videoRewardId before the next line resets it to -1.
        SingletonSelf<ViewManager>.GetSingleton().OpenView<VideoGetMergeItemView>("VideoGetMergeItemView").RefreshUI(videoRewardId);
        videoRewardId = -1;
        // Closes through OnClose, which also drops the three listeners added at open time.
        OnClose();
    }

    void OnClickAddDiamon()
    {

    }

    /// <summary>
    /// Rebuilds the prop tab from the full module list with no filter, using the same
    /// hide-then-reuse-or-create pooling as OnRefresh; the event payload is ignored.
    /// </summary>
    void OnRefreshOtherList(object value)
    {
        List<AdditionPropData> otherList = ModuleManager.GetAdditionPropModule().listData;
        CloseAllAdditionPropItem();
        for (int i = 0; i < otherList.Count; i++)
        {
            if (i >= listAdditionPropItem.Count)
            {
                AdditionPropItem item = Instantiate(ResourceManager.Load<AdditionPropItem>(string.Format("{0}AdditionPropItem", GameConfigSelf.ResourcesPath_UIItem)));
                item.transform.parent = otherGrid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                item.OnRefresh(otherList[i]);
                listAdditionPropItem.Add(item);
            }
            else
            {
                listAdditionPropItem[i].gameObject.SetActive(true);
                listAdditionPropItem[i].OnRefresh(otherList[i]);
            }
        }
    }

    void CloseAllAdditionPropItem()
    {
        for (int i = 0; i < listAdditionPropItem.Count; i++)
        {
            listAdditionPropItem[i].gameObject.SetActive(false);
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnAdditionPropRefresh, OnRefreshOtherList);
        // MainView's RegisterGoldEvent runs only after the shop's own gold listener has been
        // removed.
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").RegisterGoldEvent();
    }

    public override string GetViewName()
    {
        return "ShopView";
    }
}
