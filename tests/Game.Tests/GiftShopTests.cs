/*
 * Checks the gift shop opened from MainView: the order, prices and timers of gifts, the diamond
 * pack grid and the remove-ads offer. It also covers purchases through BillingStore with payment
 * switched off and on by SetPaidForTest, gifts paid in diamonds, the gold label handed back on
 * close, and the discount popup at level 5.
 */
using Purchasing;
using UnityEngine;
using Xunit;

public class GiftShopTests : GameTest
{
    private const string List = "ShopGiftView/GroupList/Scroll View/";
    /// <summary>
    /// Both end in '#', so an appended index n forms the segment "#n", which Engine.Find is
    /// expected to read as the n-th child, as in Transform.Walk's index form.
    /// </summary>
    private const string Gift = List + "GiftView/Grid/#";
    private const string Pack = List + "DiamonView/Grid/#";
    private const string RemoveAD = List + "RemoveAD/";

    private static void OpenShop()
    {
        Click("MainView/GroupButton/btnShopGift");
    }

    [Fact]
    public void ShopShowsGiftsPacksAndRemoveAdUntilTheGiftTimeEnds()
    {
        OpenShop();
        // Gifts by sortIndex descending; getWay 1 shows the Shop_Point price, otherwise the cost.
        Assert.Equal("豪华礼包", Text(Gift + "0/lblName"));
        Assert.Equal("¥30", Text(Gift + "0/lblPrice"));
        Assert.False(Active(Gift + "0/picMoney"));
        Assert.Equal("超值礼包", Text(Gift + "1/lblName"));
        Assert.Equal("新手礼包", Text(Gift + "2/lblName"));
        Assert.Equal("20", Text(Gift + "2/lblPrice"));
        Assert.True(Active(Gift + "2/picMoney"));
        // The starter gift's time starts at 20 s and counts down one second per second of engine
        // time.
        Assert.Equal("00:00:20", Text(Gift + "2/lblTimer"));
        Wait(1);
        Assert.Equal("00:00:19", Text(Gift + "2/lblTimer"));
        // Six packs, three a row, with price, amount and description.
        Assert.Equal(6, Find(List + "DiamonView/Grid").transform.childCount);
        Assert.Equal("¥12", Text(Pack + "2/lblPrice"));
        Assert.Equal("130", Text(Pack + "2/lblGet"));
        Assert.Equal("多送10%", Text(Pack + "2/picDes/lblDes"));
        Assert.False(Active(Pack + "0/picDes"));
        // Pack 3 sits one row lower at y -260, in the same column as pack 0, so a row holds three
        // packs.
        Assert.Equal(-260f, Find(Pack + "3").transform.localPosition.y);
        Assert.Equal(Find(Pack + "0").transform.localPosition.x, Find(Pack + "3").transform.localPosition.x);
        Assert.Equal("¥18", Text(RemoveAD + "lblRemoveAdPrice"));
        Assert.Equal("100", Text(RemoveAD + "lblDiamondCount"));

        // The time counts from the first ask: reopened later, the timer goes on from there.
        Click("ShopGiftView/GroupClose/btnClose");
        // The timer ran on while the shop was closed; ten seconds later it has run out, so the
        // gift list hides while the packs stay, and it stays hidden on reopening.
        Wait(9);
        OpenShop();
        Assert.Equal("00:00:09", Text(Gift + "2/lblTimer"));
        Wait(10);
        Assert.False(Active(List + "GiftView"));
        Assert.True(Active(Pack + "5"));
        Click("ShopGiftView/GroupClose/btnClose");
        OpenShop();
        Assert.False(Active(List + "GiftView"));
    }

    [Fact]
    public void UnpaidPurchaseFailsAndPaidOneGrantsTheRewards()
    {
        OpenShop();
        // With payment off, the purchase ends with the purchase tip and grants nothing. The
        // overlay stays closed, although its view now exists.
        Click(RemoveAD + "picBg");
        Assert.False(Active("LoadingStoreView"));
        Assert.NotNull(View<LoadingStoreView>("LoadingStoreView"));
        Assert.Equal(GameConfigSelf.Tip_PurchasePurchase, Text("TipsView/Label"));
        Assert.False(Player.IsRemoveAD);
        Assert.Equal(0, Player.Diamonds);

        BillingStore.SetPaidForTest(true);
        Click(RemoveAD + "picBg");
        Assert.Equal(GameConfigSelf.Tip_PurchaseSuccess, Text("TipsView/Label"));
        Assert.True(Player.IsRemoveAD);
        // The paid remove-ads offer also gives 100 diamonds; pack 1 adds 60 to make 160, which the
        // shop's own label shows at once.
        Assert.Equal(100, Player.Diamonds);
        Click(Pack + "1/btnBuy");
        Assert.Equal(160, Player.Diamonds);
        Assert.Equal("160", Text("ShopGiftView/GroupUp/lblDiamondsValue"));
        // Bought, the remove-ads offer is gone on the next open.
        Click("ShopGiftView/GroupClose/btnClose");
        OpenShop();
        Assert.False(Active(List + "RemoveAD"));
    }

    [Fact]
    public void DiamondGiftTakesItsCostOrTellsOfTooFewDiamonds()
    {
        OpenShop();
        // Gift 2 costs 20 diamonds: with 19, the lack tip shows and nothing is taken; with 20, the
        // cost is taken and the gift leaves 30, without the billing overlay view ever being made.
        Player.Diamonds = 19;
        Click(Gift + "2/btnBuy");
        Assert.Equal(GameConfigSelf.Tip_LackOfDiamonds, Text("TipsView/Label"));
        Assert.Equal(19, Player.Diamonds);
        Player.Diamonds = 20;
        Click(Gift + "2/btnBuy");
        Assert.Equal(30, Player.Diamonds);
        Assert.Null(View<LoadingStoreView>("LoadingStoreView"));
    }

    [Fact]
    public void ClosingHandsTheGoldLabelBackToMainView()
    {
        OpenShop();
        // While the shop is open its label follows gold; once it is closed, MainView's label
        // follows instead and the shop's keeps its last value.
        Player.Gold = 12000;
        Wait(1);
        Assert.Equal("12,000", Text("ShopGiftView/GroupUp/lblGoldValue"));
        Click("ShopGiftView/GroupClose/btnClose");
        Assert.False(Active("ShopGiftView"));
        Player.Gold = 15000;
        Wait(1);
        Assert.Equal("15,000", Text("MainView/GroupUp/lblGoldValue"));
        Assert.Equal("12,000", Text("ShopGiftView/GroupUp/lblGoldValue"));
    }

    [Fact]
    public void LevelFivePopsTheDiscountOfferWhichBuysThroughBilling()
    {
        // Starting at level 4 with an unlocked maximum of 4, merging two level-4 items gives level
        // 5 after the level-up view is closed, and the discount offer pops up. Bought with payment
        // on, the offer adds 50 diamonds and clears isShowDiscountPopup.
        Player.Level = 4;
        Player.UnLockMaxItemLevel = 4;
        EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, CreateItemType.Buy, 4);
        EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, CreateItemType.Buy, 4);
        UICamera.Drag(Find("MainView/GroupCell/Cell1/MergeItem"), Find("MainView/GroupCell/Cell0/MergeItem"));
        Wait(1);
        Click("LevelUpView/btnClose");
        Assert.Equal(5, Player.Level);
        Assert.True(Active("DiscountPopupView"));
        Assert.True(GameManager.Instance.isShowDiscountPopup);
        Assert.Equal("首次打折礼包", Text("DiscountPopupView/lblTitle"));
        Assert.Equal("¥6", Text("DiscountPopupView/lblOldPrice"));
        Assert.Equal("¥3", Text("DiscountPopupView/lblPrice"));
        BillingStore.SetPaidForTest(true);
        int diamonds = Player.Diamonds;
        Click("DiscountPopupView/btnBuy");
        Assert.False(Active("DiscountPopupView"));
        Assert.False(GameManager.Instance.isShowDiscountPopup);
        Assert.Equal(diamonds + 50, Player.Diamonds);
        Assert.Equal(GameConfigSelf.Tip_PurchaseSuccess, Text("TipsView/Label"));
    }
}
