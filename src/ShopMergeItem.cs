/*
 * Drives one row of the shop list for a single ShopItemData. OnRefresh asks the shop module for
 * the row's unlock type and lays out icon, price, currency and button for that type. After that,
 * unLockType steers pricing, button state and what a buy does. A gold buy deducts gold and raises
 * BuyCount, then either fires CreateMergeItem or, through CheckBuyLevelUp, opens BuyLevelUpView,
 * which creates the item when it closes. A diamond buy creates the item directly. Gold, discount
 * and price-change events re-run CheckBtnState, OnRefresh or the price label.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class ShopMergeItem : ItemBase {
    private UISprite picIcon;
    private UILabel lblSpeed;
    private UILabel lblEarning;
    private UIButton btnBuy;
    private UILabel lblName;
    private UILabel lblPrice;
    private UISprite picCurrencyIcon;
    private UISprite picBtnBg;
    private UISprite sliderEarning;
    private UISprite sliderSpeed;
    private UISprite picDragon;
    private UILabel lblUnlockLevel;
    private GameObject groupSliderUnLock;

    /// <summary>
    /// The row's current item; price events compare its id, and every buy reads its price and
    /// BuyCount.
    /// </summary>
    private ShopItemData mData;

    /// <summary>
    /// Filled by OnRefresh from GetCanBuyMaxLevel; every buy, price and button decision branches on
    /// it.
    /// </summary>
    private ShopUnLockType unLockType = ShopUnLockType.None;

    private UILabel lblMark;

    private UIButton btnVideo;

    private GameObject objUp;
    private GameObject objDown;

    private GameObject groupDiscount;
    private UILabel lblDiscountValue;

    private bool isFree;

    #region UI方法

    protected override void Init() {
        base.Init();
        picIcon = transform.Find("picIcon").GetComponent<UISprite>();
        lblSpeed = transform.Find("lblSpeed").GetComponent<UILabel>();
        lblEarning = transform.Find("lblEarning").GetComponent<UILabel>();
        btnBuy = transform.Find("btnBuy").GetComponent<UIButton>();
        lblName = transform.Find("lblName").GetComponent<UILabel>();
        picDragon = transform.Find("btnBuy/picDragon").GetComponent<UISprite>();
        lblPrice = transform.Find("btnBuy/lblPrice").GetComponent<UILabel>();
        lblUnlockLevel = transform.Find("btnBuy/lblUnlockLevel").GetComponent<UILabel>();
        picCurrencyIcon = transform.Find("btnBuy/picCurrencyIcon").GetComponent<UISprite>();
        picBtnBg = transform.Find("btnBuy").GetComponent<UISprite>();
        groupSliderUnLock = transform.Find("groupSliderUnLock").gameObject;
        sliderSpeed = transform.Find("sliderSpeed/picSliderFg").GetComponent<UISprite>();
        sliderEarning = transform.Find("sliderEarning/picSliderFg").GetComponent<UISprite>();
        lblMark = transform.Find("lblMark").GetComponent<UILabel>();
        btnVideo = transform.Find("btnVideo").GetComponent<UIButton>();
        objUp = transform.Find("GroupObj/objUp").gameObject;
        objDown = transform.Find("GroupObj/objDown").gameObject;
        groupDiscount = transform.Find("GroupDiscount").gameObject;
        lblDiscountValue = transform.Find("GroupDiscount/Sprite/lblDiscountValue").GetComponent<UILabel>();
    }

    protected override void OnRegisterEvent() {
        base.OnRegisterEvent();
        btnBuy.onClick.Add(new EventDelegate(OnBtnBuyClick));
        btnVideo.onClick.Add(new EventDelegate(OnBtnVideo));

        // Registered here rather than in OnEnable, so price updates also reach rows that are
        // disabled.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnShopItemPriceChange,
            OnShopItemPriceChange);
    }

    protected override void OnEnable() {
        base.OnEnable();
        // The gold and discount listeners live only while the row is enabled and are removed in
        // OnDisable.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.DiscountAdditionChange, DiscountAdditionChange);
    }

    protected override void OnDisable() {
        base.OnDisable();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.DiscountAdditionChange, DiscountAdditionChange);
    }


    /// <summary>
    /// Any gold change re-checks whether the gold price is affordable.
    /// </summary>
    private void OnGoldChange(object value) {
        CheckBtnState();
    }

    private void DiscountAdditionChange(object value) {
        // Re-runs the full layout with the stored index and count so the discount badge and prices
        // update.
        OnRefresh(MData, index, count);
    }

    #endregion
    public ShopItemData MData {
        get { return mData; }
        set { mData = value; }
    }

    /// <summary>
    /// Stored by OnRefresh so DiscountAdditionChange can rebuild the row without its caller.
    /// </summary>
    private int index;
    private int count;
    public void OnRefresh(ShopItemData itemData, int index, int count) { 
        // index also picks the icon position from listDrogonPos, so it must fall inside that list.
        picIcon.transform.localPosition = GameManager.Instance.listDrogonPos[index];
        this.index = index;
        this.count = count;
        // The up marker is hidden on the first row and the down marker on the last; with count 1
        // both are hidden.
        objUp.SetActive(index != 0);
        objDown.SetActive(index != count - 1);
        MData = itemData;
        unLockType = ShopUnLockType.None;
        //显示基础信息
        var mergeItemData = itemData.GetMergeItemData;
        // Stat values map onto a 0–1 fill, e.g. a speedValue of 450 fills 0.45 of the bar.
        sliderSpeed.fillAmount = mergeItemData.Data.speedValue / 1000f;
        sliderEarning.fillAmount = mergeItemData.Data.earningValue / 1000f;
        lblName.text = mergeItemData.Data.name;

        int maxItemLevelData = ModuleManager.GetMergeItemModule()
            .GetDataByLevel(SingletonSelf<PlayerInfo>
                .GetSingleton().UnLockMaxItemLevel).Data.unlockLevelByGold;
        //显示解锁方式
        var currentShopItemLevel = ModuleManager.GetShopModule().GetCanBuyMaxLevel(out unLockType, mergeItemData.Data.level);
        // GetCanBuyMaxLevel wrote unLockType through its out parameter and returned the level
        // shown on the locked hint. Both groups start hidden; only the Gold and Lock cases turn
        // one back on.
        groupSliderUnLock.SetActive(false);
        groupDiscount.SetActive(false);
        switch (unLockType) {
            case ShopUnLockType.Gold:
                // The Gold, Diamonds and Ads cases differ mainly in price text, currency icon and
                // button sprites.
                picIcon.atlas = GameManager.Instance.atlas_Dragon;
                picIcon.spriteName = mergeItemData.Data.cellIconName;
                lblPrice.text = ViewTools.GoldToString(itemData.Price(unLockType));
                picCurrencyIcon.spriteName = GameConfigSelf.GoldIconName;
                picCurrencyIcon.gameObject.SetActive(true);
                btnBuy.isEnabled = true;
                picDragon.gameObject.SetActive(false);
                lblUnlockLevel.gameObject.SetActive(false);
                lblMark.gameObject.SetActive(false);
                btnBuy.normalSprite = "UI_Button_02_a";
                btnBuy.pressedSprite = "UI_Button_02_b";
                // CheckBtnState can disable the button again when the gold price is not
                // affordable.
                CheckBtnState();
                var data = ModuleManager.GetAdditionPropModule()
                    .GetNowAdditionPropData(AdditionPropType.Discount);
                // The badge shows only while a discount prop is active; an Addition of 0.25 reads
                // "-25%".
                groupDiscount.SetActive(data!=null);
                if (data != null) {
                    lblDiscountValue.text = "-" + data.Data.Addition * 100f + "%";
                }
                break;
            case ShopUnLockType.Diamonds:
                picIcon.atlas = GameManager.Instance.atlas_Dragon;
                picIcon.spriteName = mergeItemData.Data.cellIconName;
                // Diamond prices are shown as a plain number, unlike gold prices.
                lblPrice.text = itemData.Price(unLockType).ToString();
                picCurrencyIcon.spriteName = GameConfigSelf.DiamondsIconName;
                picCurrencyIcon.gameObject.SetActive(true);
                lblUnlockLevel.gameObject.SetActive(false);
                picDragon.gameObject.SetActive(false);
                lblMark.gameObject.SetActive(false);
                btnBuy.isEnabled = true;
                btnBuy.normalSprite = "UI_Button_03_a";
                btnBuy.pressedSprite = "UI_Button_03_b";
                btnBuy.disabledSprite = "UI_Button_03_c";
                CheckBtnState();
                break;
            case ShopUnLockType.Ads:
                picIcon.atlas = GameManager.Instance.atlas_Dragon;
                picIcon.spriteName = mergeItemData.Data.cellIconName;
                lblPrice.text = "免费!";
                picCurrencyIcon.spriteName = GameConfigSelf.VideoIconName;
                picCurrencyIcon.gameObject.SetActive(true);
                btnBuy.isEnabled = true;
                picDragon.gameObject.SetActive(false);
                lblUnlockLevel.gameObject.SetActive(false);
                lblMark.gameObject.SetActive(false);
                // CheckBtnState returns early for Ads, so the button stays enabled.
                CheckBtnState();
                break;
            case ShopUnLockType.Lock:
                // Lock hides the item: the name is masked, gray art is used and the unlock level
                // reads as a question mark.
                lblName.text = "???????";
                picIcon.atlas = GameManager.Instance.atlas_Dragon_Gray;
                picIcon.spriteName = mergeItemData.Data.grayIconName;
                lblMark.gameObject.SetActive(true);
                picDragon.gameObject.SetActive(true);
                // The hint icon comes from the level returned by GetCanBuyMaxLevel, not from this
                // row's item.
                picDragon.spriteName = ModuleManager.GetMergeItemModule().GetDataByLevel(currentShopItemLevel).Data
                    .grayIconName;
                lblPrice.text = string.Empty;
                lblUnlockLevel.text = "?";
                lblUnlockLevel.gameObject.SetActive(true);
                picCurrencyIcon.spriteName = GameConfigSelf.LockIconName;
                picCurrencyIcon.gameObject.SetActive(true);
                btnBuy.isEnabled = false;
                // Only the Lock case shows the unlock slider group.
                groupSliderUnLock.SetActive(true);
                break;
            // None shows the unlock level as a number with its gray icon and a disabled button;
            // CheckBtnState leaves None untouched.
            case ShopUnLockType.None:
                picIcon.atlas = GameManager.Instance.atlas_Dragon;
                picIcon.spriteName = mergeItemData.Data.cellIconName;
                lblMark.gameObject.SetActive(false);
                picDragon.gameObject.SetActive(true);
                picDragon.spriteName = ModuleManager.GetMergeItemModule().GetDataByLevel(currentShopItemLevel).Data
                    .grayIconName;
                lblPrice.text = string.Empty;
                lblUnlockLevel.gameObject.SetActive(true);
                lblUnlockLevel.text = currentShopItemLevel.ToString();
                picCurrencyIcon.spriteName = GameConfigSelf.LockIconName;
                picCurrencyIcon.gameObject.SetActive(true);
                btnBuy.isEnabled = false;
                break;
        }

    }

    /// <summary>
    /// Shows the video button in place of the buy button when true, and the reverse when false.
    /// </summary>
    public void SetBtnVideoActive(bool isTrue) {
        isFree = true;
        btnVideo.gameObject.SetActive(isTrue);
        btnBuy.gameObject.SetActive(!isTrue);
    }

    #region 购买龙相关

    /// <summary>
    /// Every row receives this event, so the id check keeps each row to its own item. Gold prices
    /// use the gold formatter and diamond prices plain ToString; other types keep their label.
    /// </summary>
    void OnShopItemPriceChange(object value) {
        var v = (ShopItemData) value;
        if (v.Data.id == MData.Data.id) {
            if (unLockType == ShopUnLockType.Gold) {
                lblPrice.text = ViewTools.GoldToString(v.Price(unLockType));
            }
            else if (unLockType == ShopUnLockType.Diamonds) {
                lblPrice.text = v.Price(unLockType).ToString();
            }
        }
    }
    private void OnBtnVideo()
    {
        // Stops with a no-cell tip when the board has no empty cell, before any ad is shown.
        var list = SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").GetNullCellItem();
        if (list.Count > 0)
        {
            // ShopView is told which item the ad reward is for before the ad starts.
            SingletonSelf<ViewManager>.GetSingleton().GetView<ShopView>("ShopView").OnVideoRewardItemID(MData.Data.itemID);
            SDKManager.Instance.ShowRewardAd(ZALBEDORPoints.ADTrigger.Getdragon,btnVideo);
        }
        else
        {
            TipsView.ShowTips(GameConfigSelf.Tip_NoCell);
        }
    }
    void OnBtnBuyClick() {
        // The price is read before BuyCount rises, so the player pays the current price and the
        // label below shows the next one.
        var price = MData.Price(unLockType);
        bool isAudioTween = false;
        var list = SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>("MainView").GetNullCellItem();
        if (list.Count > 0) { 
            if (unLockType == ShopUnLockType.Gold) {
                //金币购买
                if (SingletonSelf<PlayerInfo>.GetSingleton().Gold >= price) {
                    PlaySoundManager.Instance.PlayAudio("buy_Dragon");
                    // Marks that the buy sound played, so the click sound at the end is skipped.
                    isAudioTween = true;
                    SingletonSelf<PlayerInfo>.GetSingleton().Gold -= price;
                    MData.BuyCount++;

                    lblPrice.text = ViewTools.GoldToString(MData.Price(unLockType));
                    // On a level-up roll the item is not created here; BuyLevelUpView fires
                    // CreateMergeItem when it closes.
                    if (!CheckBuyLevelUp(MData.GetMergeItemData))
                    {
                        EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, CreateItemType.Buy,
                            MData.GetMergeItemData.Data.level);
                        // Analytics fire only when the item is created here, not after a level-up
                        // roll.
                        SDKManager.LogEvent("Shopdragon", MData.GetMergeItemData.Data.level.ToString());
                        SDKManager.LogQuest(MData.GetMergeItemData.Data.level, QuestStatus.START, QuestType.MAIN,
                            "Shopdragon");
                    }
                }
                else {
                    //金币不足
                }
            }
            else if (unLockType == ShopUnLockType.Diamonds) {
                //钻石购买
                if (SingletonSelf<PlayerInfo>.GetSingleton().Diamonds >= price) {
                    SDKManager.LogEvent("Dia_getdragon", string.Empty);
                    PlaySoundManager.Instance.PlayAudio("buy_Dragon");
                    isAudioTween = true;
                    // The price is cast to int for the diamond balance.
                    SingletonSelf<PlayerInfo>.GetSingleton().Diamonds -= (int) price;
                    MData.BuyCount++;
                    // Diamond buys never roll for a level-up.
                    EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, CreateItemType.Buy,
                        MData.GetMergeItemData.Data.level);
                    lblPrice.text = MData.Price(unLockType).ToString();
                    SDKManager.LogEvent("Shopdragon", MData.GetMergeItemData.Data.level.ToString());
                    SDKManager.LogQuest(MData.GetMergeItemData.Data.level, QuestStatus.START, QuestType.MAIN,
                        "Shopdragon");
                }
                else {
                    TipsView.ShowTips(GameConfigSelf.Tip_LackOfDiamonds);
                }
            }
        }
        else
        {
            // Both currencies need a free board cell; without one nothing is charged.
            TipsView.ShowTips(GameConfigSelf.Tip_NoCell); 
        }

        if (!isAudioTween) {
            // Every click that does not buy plays the click sound, including failed and no-cell
            // attempts.
            PlaySoundManager.Instance.PlayAudio("click_Btn");
        }

        // Re-evaluates affordability after the balance change.
        CheckBtnState();
    }

    /// <summary>
    /// Only runs once UnLockMaxItemLevel is at least BuyLevelUpOpenLevel. The chance is taken as
    /// BuyLevelUpProbability out of 100: 30 builds 30 ones and 70 zeros. A win resets the chance to
    /// 0 and opens the upgrade view; a miss raises the chance for the next buy.
    /// </summary>
    private bool CheckBuyLevelUp(MergeItemData buyItem)
    {
        bool isUp = false;
        if (SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel < GameConfigSelf.BuyLevelUpOpenLevel)
            return isUp;
        var level = buyItem.Data.level;
            // A zero chance skips the roll and only raises the chance.
            if (SingletonSelf<PlayerInfo>.GetSingleton().BuyLevelUpProbability > 0) {
                List<int> list = new List<int>();
                for (int i = 0; i < SingletonSelf<PlayerInfo>.GetSingleton().BuyLevelUpProbability; i++)
                {
                    list.Add(1);
                }
                // A chance of 100 or more adds no zeros, so the roll always wins.
                for (int i = 0; i < 100- SingletonSelf<PlayerInfo>.GetSingleton().BuyLevelUpProbability; i++) { 
                    list.Add(0);
                }
                list = ViewTools.RandomList(list);
                // A uniform index pick leaves the odds the same as without the shuffle.
                int index = Random.Range(0, list.Count);
                int result = list[index];
                if (result == 1)
                {
                    // Resetting to zero means the next buy skips the roll and only adds.
                    SingletonSelf<PlayerInfo>.GetSingleton().BuyLevelUpProbability = 0;
                    SingletonSelf<ViewManager>.GetSingleton().OpenView<BuyLevelUpView>("BuyLevelUpView", buyItem);
                    isUp= true;
                }
                else
                {
                    AddProbability(level);
                    isUp = false;
                }
            }
            else
            {
                AddProbability(level);
                isUp = false;
            }
       
        return isUp;
    }

    /// <summary>
    /// The gap between the highest unlocked level and the bought level picks the increment: max 12
    /// and bought 9 looks up row 3. With no row, the chance stays unchanged.
    /// </summary>
    private void AddProbability(int buyLevel)
    {
        var maxLevel = SingletonSelf<PlayerInfo>.GetSingleton().UnLockMaxItemLevel;
        var differenceValue = maxLevel - buyLevel;
        var data = ModuleManager.GetBuyLevelUpModule().GetDataByLevelDifference(differenceValue);
        if (data != null)
        {
            SingletonSelf<PlayerInfo>.GetSingleton().BuyLevelUpProbability = SingletonSelf<PlayerInfo>.GetSingleton()
                .BuyLevelUpProbability + data.Data.AddProbability;
        }
    }

    /// <summary>
    /// 检查按钮状态
    /// </summary>
    void CheckBtnState() {
        // For None, or when the button is not yet found, the button is left as it is.
        if (unLockType == ShopUnLockType.None || btnBuy == null) {
            return;
        }

        bool isEnable = true;
        // Default disabled look, replaced only for gold.
        btnBuy.disabledSprite = "UI_Button_01_a";
        if (unLockType == ShopUnLockType.Gold) {
            btnBuy.disabledSprite = "UI_Button_02_c";
            // Gold is compared with the current price, so the result changes after each purchase
            // and each gold event.
            isEnable = SingletonSelf<PlayerInfo>
                .GetSingleton().Gold >= MData.Price(unLockType);
        }
        else if (unLockType == ShopUnLockType.Diamonds) {
            // Diamond buys stay clickable; a shortfall is reported by the tip on click.
            isEnable = true;
        }
        else { return; }

        btnBuy.isEnabled = isEnable;
    }

    #endregion
    
}
