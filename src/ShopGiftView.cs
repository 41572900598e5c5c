/*
 * Shop screen that lists a limited-time gift section above a grid of diamond packs, plus a
 * remove-ads offer. OnOpen subscribes to gold and diamond change events, loads the three config
 * lists from the shop module and reads the remaining gift time. It then builds the lists in
 * OnRefresh and starts a once-per-second countdown that rebuilds them when it reaches zero. Item
 * objects are pooled in giftItemList and diamonItemList: SetObjState hides surplus entries, and
 * GetObjT reuses or clones the template for each index. Clicking an item or the remove-ads button
 * passes a config ID to the shop module's BuyItem, and OnClose removes the event listeners.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using LocalModels;
using LocalModels.Bean;


public class ShopGiftView : ViewBase {
    private UIButton btnClose;
    private UILabel lblDiamond;
    private UILabel lblGold;
    private UIScrollView scrollView;
    private AddCurrencyTween addCurrencyTween;
    private ShopContentView giftView;
    private ShopContentView diamonView;
    private List<ShopMergeItem> listItem = new List<ShopMergeItem>();
    private List<Shop_Config> giftData = new List<Shop_Config>();
    private List<Shop_Config> diamonData = new List<Shop_Config>();
    private List<Shop_Config> surpriseData = new List<Shop_Config>();

    private List<Shop_Gift_Item> giftItemList = new List<Shop_Gift_Item>();
    private List<Shop_Diamon_Item> diamonItemList = new List<Shop_Diamon_Item>();

    private GameObject objRemoveAd;
    private int giftLimitTime;
    private UILabel giftLimitLable;
    private UIButton btnRemoveAD;
    private UILabel lblRemoveAdPrice;
    private UILabel lblDiamondCount;

    protected override void Awake() {
        base.Awake();
        IsMutex = false;
    }

    protected override void InitView() {
        base.InitView();
        btnClose = transform.Find("GroupClose/btnClose").GetComponent<UIButton>();
        lblGold = transform.Find("GroupUp/lblGoldValue").GetComponent<UILabel>();
        lblDiamond = transform.Find("GroupUp/lblDiamondsValue").GetComponent<UILabel>();
        scrollView = transform.Find("GroupList/Scroll View").GetComponent<UIScrollView>();
        addCurrencyTween = transform.Find("AddCurrencyTween").GetComponent<AddCurrencyTween>();
        objRemoveAd = transform.Find("GroupList/Scroll View/RemoveAD").gameObject;
        giftView = transform.Find("GroupList/Scroll View/GiftView").GetComponent<ShopContentView>();
        diamonView = transform.Find("GroupList/Scroll View/DiamonView").GetComponent<ShopContentView>();
        btnRemoveAD = transform.Find("GroupList/Scroll View/RemoveAD/picBg").GetComponent<UIButton>();
        lblRemoveAdPrice = transform.Find("GroupList/Scroll View/RemoveAD/lblRemoveAdPrice").GetComponent<UILabel>();
        lblDiamondCount = transform.Find("GroupList/Scroll View/RemoveAD/lblDiamondCount").GetComponent<UILabel>();
    }

    public override void OnRegisterEvent() {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        btnRemoveAD.onClick.Add(new EventDelegate(OnBtnRemoveAdClick));
    }

    public override void OnCancelEvent() {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
        btnRemoveAD.onClick.Clear();
    }

    public override void OnOpen() {
        base.OnOpen();
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
        // Puts the scroll panel one depth above this view's own panel, so the list draws over the
        // view.
        scrollView.panel.depth = transform.GetComponent<UIPanel>().depth + 1;
        // Replaces the three list fields with the shop module's lists on every open. The sorting
        // in OnRefresh then acts on these lists.
        ModuleManager.GetShopModule().GetShopConfigs(out giftData, out diamonData, out surpriseData);
        giftLimitTime = ModuleManager.GetShopModule().GetLeftLimitGiftTime();
        // Order matters here. The lists must be loaded before OnRefresh builds items, and
        // OnRefresh must run before the coroutine starts so that giftLimitLable already points to
        // a timer label.
        OnRefresh(null);
        OnRefreshRemoveAD();
        StartCoroutine(TimerLimitGift());
    }

    /// <summary>
    /// Hides the remove-ads offer once it has been bought. Otherwise it fills the price from the
    /// first surprise config's point data, and the diamond count from the first reward whose award
    /// type is Diamon. It returns with the labels untouched when there are no surprise configs or
    /// no diamond reward.
    /// </summary>
    private void OnRefreshRemoveAD() {
        if (SingletonSelf<PlayerInfo>.GetSingleton().IsRemoveAD) {
            objRemoveAd.gameObject.SetActive(false);
            return;
        }

        if (surpriseData.Count <= 0) {
            return;
        }
        Shop_Point shopPoint = ShopItemModule.GetShopPointByID(surpriseData[0].pointID);
        lblRemoveAdPrice.text = shopPoint.pricename;
        List<RewardItem> reward = ModuleManager.GetShopModule().GetShopRewardItems(surpriseData[0].rewardID);
        for (int i = 0; i < reward.Count; i++) {
            Item_Award itemAward = SingletonSelf<LocalModels.LocalModelManager>.GetSingleton()
                .GetItem_AwardModelInstance().GetElementById(reward[i].id);
            var type = (ItemType)itemAward.type;
            if (type == ItemType.Diamon) {
                lblDiamondCount.text = reward[i].num.ToString();
                return;
            }
        }
    }

    private void OnRefresh(object value) {
        lblDiamond.text = SingletonSelf<PlayerInfo>.GetSingleton().Diamonds.ToString();
        lblGold.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().Gold);

        int top = 30; //子节点容器的顶部间隔
        float posX = 153f;
        float posY = -345f;
        // posY tracks the top of the next section. It starts at -85 instead of -345 when ads are
        // removed, which is the case in which OnRefreshRemoveAD hides the remove-ads block.
        if (SingletonSelf<PlayerInfo>.GetSingleton().IsRemoveAD) {
            posY = -85f;
        }

        bool active = ModuleManager.GetShopModule().IsOpenLimitGift();
        if (active) {
            //礼品
            int giftCount = giftData.Count;
            giftView.shopItem.gameObject.SetActive(false);
            // Sorts gifts in descending sortIndex, so the gift with the highest sortIndex comes
            // first. The diamond list below sorts in ascending order.
            giftData.Sort((Shop_Config x, Shop_Config y) => {
                return -x.sortIndex.CompareTo(y.sortIndex);
            });

            // Hides pooled items beyond giftCount. GetObjT then reactivates or creates
            // items for indices 0..giftCount-1.
            SetObjState(giftItemList, giftCount);
            for (int i = 0; i < giftCount; i++) {
                Shop_Gift_Item item = GetObjT(giftItemList, i, (Shop_Gift_Item)giftView.shopItem, giftView.grid.transform);
                Shop_Config config = giftData[i];

                if (item.group_bargain != null) {
                    item.group_bargain.SetActive(config.isSuper == 1);
                }
                item.icon.spriteName = config.icon;
                item.numPriceLabel.text = giftData[i].cost.ToString();
                item.nameLabel.text = config.nameIndex.ToString();
                // This is overwritten on each pass, so after the loop it holds the last gift's
                // timer label, which is the only label TimerLimitGift updates.
                giftLimitLable = item.timerLabel;
                // Only getWay 1 is handled. The price label is widened and centred, it shows the
                // point's price name in place of the cost, and the currency icon is hidden. Other
                // values keep the cost text and whatever layout is left on the pooled item.
                switch (config.getWay) {
                    case 1: {
                        Shop_Point pointData = ShopItemModule.GetShopPointByID(config.pointID);
                        item.numPriceLabel.width = 160;
                        item.numPriceLabel.pivot = UIWidget.Pivot.Center;
                        item.numPriceLabel.transform.localPosition = new Vector3(-21, item.numPriceLabel.transform.localPosition.y,
                            item.numPriceLabel.transform.localPosition.z);
                        item.numPriceLabel.text = pointData.pricename.ToString();
                        item.numPriceLabel.gameObject.SetActive(true);
                        if (item.objMoneyIcon != null) {
                            item.objMoneyIcon.SetActive(false);
                        }
                    }
                        break;
                }


                // This only clears the UIButton's onClick list. The purchase click goes through
                // UIEventListener, whose onClick SetBtnFun replaces outright, so repeated
                // refreshes do not stack handlers.
                item.btn.onClick.Clear();
                SetBtnFun(item.btn.gameObject, OnClickShopItem, config.ID);
            }
            // The background is one cell per gift plus the top margin. For example, 3 gifts with a
            // cellHeight of 100 give 300 + 30 = 330.
            giftView.bg.height = (int)(giftView.grid.cellHeight * giftCount) + top;
            giftView.grid.enabled = true;
            giftView.grid.Reposition();
            giftView.gameObject.SetActive(giftCount != 0);
            giftView.transform.localPosition = new Vector3(posX, posY, 0);
            // The next section starts directly below the gift background.
            posY = giftView.transform.GetLocalPositionY() - giftView.bg.height;
        }
        else {
            giftView.gameObject.SetActive(false);
        }
        //钻石
        diamonView.grid.enabled = false;
        // The grid component is turned off because each item is positioned by hand below, three
        // per row.
        int diamonCount = diamonData.Count;
        diamonView.shopItem.gameObject.SetActive(false);
        diamonData.Sort((Shop_Config x, Shop_Config y) => {
            return x.sortIndex.CompareTo(y.sortIndex);
        });

        SetObjState(diamonItemList, diamonCount);
        for (int i = 0; i < diamonCount; i++) {
            Shop_Diamon_Item item = GetObjT(diamonItemList, i, (Shop_Diamon_Item)diamonView.shopItem, diamonView.grid.transform);
            Shop_Config config = diamonData[i];
            item.icon.spriteName = config.icon;
            Shop_Point pointData = ShopItemModule.GetShopPointByID(config.pointID);
            item.numPriceLabel.text = pointData.pricename.ToString();
            List<RewardItem> reward = ModuleManager.GetShopModule().GetShopRewardItems(config.rewardID);
            // Only the first reward of each config sets the amount label, so every diamond config
            // needs at least one reward item.
            Item_Award awardData = ModuleManager.GetShopModule().GetItem_AwardByID(reward[0].id);
            item.numGetLabel.text = reward[0].num.ToString();

            SetBtnFun(item.btn.gameObject, OnClickShopItem, config.ID);

            // Column i % 3 maps to x offsets of -1, 0 and +1 cell widths, and row i / 3 sets y.
            // For example, i = 4 gives column 1, x = 0 and y = -cellHeight.
            item.transform.localPosition = new Vector3((i % 3 - 1) * diamonView.grid.cellWidth, -(i / 3) * diamonView.grid.cellHeight, 0);
            if (item.super != null) {
                item.super.SetActive(config.isSuper == 1);
            }
            if (item.nameLabel != null) {
                if (string.IsNullOrEmpty(config.desc)) {
                    item.nameLabel.gameObject.SetActive(false);
                    item.objDes.SetActive(false);
                }
                else {
                    item.nameLabel.gameObject.SetActive(true);
                    item.objDes.SetActive(true);
                    item.nameLabel.text = config.desc;
                }
            }
        }
        // Rows are rounded up. For example, 4 packs give (4-1)/3+1 = 2 rows, so a cellHeight of
        // 100 gives a height of 230. With 0 packs the expression gives 1 row, but the view is
        // hidden in that case.
        diamonView.bg.height = (int)(((diamonCount - 1) / 3 + 1) * diamonView.grid.cellHeight) + top;
        diamonView.gameObject.SetActive(diamonCount != 0);
        diamonView.transform.localPosition = new Vector3(posX, posY, 0);
        posY -= diamonCount == 0 ? 0 : diamonView.grid.cellHeight * diamonCount + 20;
        scrollView.enabled = false;
    }

    /// <summary>
    /// Returns the pooled item at index. When the list is too short, it clones pre under parent at
    /// the origin with unit scale. Callers count up from 0, so index never exceeds list.Count and
    /// one clone fills the gap.
    /// </summary>
    private T GetObjT<T>(List<T> list, int index, T pre, Transform parent) where T : MonoBehaviour {
        if (index >= list.Count) {
            T t = GameObject.Instantiate<T>(pre);
            if (parent != null) {
                t.transform.SetParent(parent);
                t.transform.localPosition = Vector3.zero;
                t.transform.localScale = Vector3.one;
            }

            list.Add(t);
        }
        list[index].gameObject.SetActive(true);
        return list[index];
    }
    /// <summary>
    /// Here index acts as a count: entries below it stay active and the rest are hidden. For
    /// example, a count of 2 on a pool of 5 hides entries 2 to 4.
    /// </summary>
    private void SetObjState<T>(List<T> list, int index) where T : MonoBehaviour {
        for (int i = 0; i < list.Count; i++) {
            list[i].gameObject.SetActive(i < index);
        }
    }
    private void SetBtnFun(GameObject go, Action<object> ac, object obj) {
        // Assigns rather than adds, so the latest call is the only click handler on that object.
        // obj is captured and passed on as the config ID.
        UIEventListener.Get(go).onClick = delegate (GameObject g) {
            if (ac != null)
                ac(obj);
        };
    }

    //点击钻石购买项
    private void OnClickShopItem(object obj) {
        // obj is the boxed int config ID that SetBtnFun captured, so the cast matches.
        int configId = (int)obj;
        SDKManager.LogEvent("Shop_dia_click", configId.ToString());
        SDKManager.LogQuest(configId, QuestStatus.START, QuestType.MAIN, "Shop_dia_click");
        ModuleManager.GetShopModule().BuyItem(configId);
    }

    private void OnGoldChange(object value) {
        // The payload must be an object array of boxed doubles for gold, total gold and duration.
        // Any other layout throws on these casts.
        object[] obj = (object[])value;
        double gold = (double)obj[0];
        double totalGold = (double)obj[1];
        double duration = (double)obj[2];
        GameManager.Instance.OnGoldLabelAni(lblGold, gold, totalGold, duration);
    }

    private void OnDiamondsChange(object value) {
        int diamond = (int)value;
        lblDiamond.text = diamond.ToString();
        // The tween is placed 9 depths above this view's panel, which keeps it above the list
        // panel at +1.
        addCurrencyTween.Show(AddCurrencyTween.Currency.Diamond, transform.GetComponent<UIPanel>().depth + 9);
    }

    private void CloseAllItem() {
        for (int i = 0; i < listItem.Count; i++) {
            listItem[i].gameObject.SetActive(false);
        }
    }

    private void OnBtnCloseClick() {
        SingletonSelf<ViewManager>.GetSingleton().CloseView(GetViewName());
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").RegisterGoldEvent();
    }

    public override void OnClose() {
        base.OnClose();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnDiamondsChange, OnDiamondsChange);
    }

    /// <summary>
    /// Counts down one second per step and shows the remainder through TimeSpan formatting, so 3725
    /// seconds shows 01:02:05. It stops at once if no time is left. At zero it rebuilds the lists,
    /// which lets OnRefresh check IsOpenLimitGift again.
    /// </summary>
    private IEnumerator TimerLimitGift() {
        if (giftLimitTime <= 0) {
            yield break;
        }
        while (giftLimitTime > 0) {
            if (giftLimitLable != null) {
                giftLimitLable.text = new TimeSpan(0, 0, giftLimitTime).ToString();
            }
            yield return new WaitForSeconds(1);
            giftLimitTime--;
        }
        OnRefresh(null);
    }

    private void OnBtnRemoveAdClick() {
        if (surpriseData.Count <= 0) {
            return;
        }
        // Buys the first surprise config, which is the same one whose price and diamond count
        // OnRefreshRemoveAD shows.
        ModuleManager.GetShopModule().BuyItem(surpriseData[0].ID);
    }

    public override string GetViewName() {
        return "ShopGiftView";
    }
}
