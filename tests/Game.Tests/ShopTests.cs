/*
 * Exercises the shop, the level-up offer after a purchase, ad-driven buys and the treasure box by
 * clicking UI paths and reading player values, tips and the main board. Dragons counts board cells
 * holding a non-box merge item of one level, so each purchase is checked by what lands on the
 * board. OpenShop sets GameManager.isVideoReward before opening, which decides whether row 0
 * offers the ad button instead of the gold button. Log keeps its handler attached for the rest of
 * the test, so the list it returns fills with every message raised afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    const string Row = "ShopView/GroupList/ScrollViewDragon/ShopGrid/#";
    const string Up = "BuyLevelUpView/GroupButton/";
    const string Box = "TreasureBoxView/";

    static string Tip { get { return Text("TipsView/Label"); } }

    /// <summary>
    /// Enabled state of the UIButton at the path, which is false when the row cannot be bought.
    /// </summary>
    static bool On(string path)
    {
        return Find(path).GetComponent<UIButton>().isEnabled;
    }

    static int Dragons(int level)
    {
        return View<MainView>("MainView").listCellItem.FindAll(c => c.IsHaveMergeItem() && !c.GetItem.IsBox
            && c.GetItem.mergeItemData.Data.level == level).Count;
    }

    static void OpenShop(bool video = false)
    {
        GameManager.Instance.isVideoReward = video;
        Click("MainView/GroupButton/btnShop");
    }

    static List<string> Log()
    {
        var log = new List<string>();
        Application.logMessageReceived += (c, s, t) => log.Add(c);
        return log;
    }

    [Fact]
    public void RowsFollowUnlockTypeAndGoldBuyRaisesPrice()
    {
        // With level 5 unlocked the list shows 12 rows, and row 5 is shown masked with a gray
        // icon.
        Player.UnLockMaxItemLevel = 5;
        OpenShop();
        Assert.Equal(12, Find("ShopView/GroupList/ScrollViewDragon/ShopGrid").transform.childCount);
        Assert.Equal("100", Text(Row + "0/btnBuy/lblPrice"));
        Assert.Equal("9", Text(Row + "2/btnBuy/lblPrice"));
        Assert.Equal("2", Text(Row + "3/btnBuy/lblUnlockLevel"));
        Assert.False(On(Row + "3/btnBuy"));
        Assert.Equal("???????", Text(Row + "5/lblName"));
        Assert.Equal("Dragon_06_gray", Find(Row + "5/picIcon").GetComponent<UISprite>().spriteName);

        // The first gold buy costs 100 (10000 to 9900) and raises that row's price to 118.
        Click(Row + "0/btnBuy");
        Assert.Equal(9900, Player.Gold);
        Assert.Equal(1, Dragons(1));
        Assert.Equal("118", Text(Row + "0/btnBuy/lblPrice"));
        Click(Row + "2/btnBuy");
        Assert.Equal(GameConfigSelf.Tip_LackOfDiamonds, Tip);
        // Five more buys fill the board, so the next gold buy only shows the no-cell tip and
        // places nothing.
        for (int i = 0; i < 5; i++)
            Click(Row + "1/btnBuy");
        Click(Row + "0/btnBuy");
        Assert.Equal(GameConfigSelf.Tip_NoCell, Tip);
        Assert.Equal(1, Dragons(1));
        // With 50 gold, below the row's price, the buy button is disabled.
        Player.Gold = 50;
        Assert.False(On(Row + "0/btnBuy"));
    }

    [Fact]
    public void DiscountBoostLowersGoldPriceUntilItEnds()
    {
        Player.Diamonds = 15;
        OpenShop();
        Click("ShopView/GroupList/GroupButton/btnOther");
        // The first other item costs 10 of the 15 diamonds, leaving too few for the second, whose
        // button is disabled.
        Click("ShopView/GroupList/ScrollViewOther/OtherGrid/#0/btnBuy");
        Assert.Equal(5, Player.Diamonds);
        Assert.False(On("ShopView/GroupList/ScrollViewOther/OtherGrid/#1/btnBuy"));
        Click("ShopView/GroupList/GroupButton/btnDragon");
        // A 20% discount turns the 100 gold price into 80.
        Assert.Equal("80", Text(Row + "0/btnBuy/lblPrice"));
        Assert.Equal("-20%", Text(Row + "0/GroupDiscount/Sprite/lblDiscountValue"));

        // After 300 seconds the boost has expired, so the price is back to 100 and no Discount
        // prop remains active.
        Wait(300);
        Assert.Equal("100", Text(Row + "0/btnBuy/lblPrice"));
        Assert.False(Active(Row + "0/GroupDiscount"));
        Click("ShopView/GroupList/GroupButton/btnOther");
        Click("ShopView/GroupList/ScrollViewOther/OtherGrid/#1/btnBuy");
        Assert.Equal(GameConfigSelf.Tip_LackOfDiamonds, Tip);
        Assert.Null(ModuleManager.GetAdditionPropModule().GetNowAdditionPropData(AdditionPropType.Discount));
    }

    [Fact]
    public void VideoDragonComesBackAfterCooldownAndNeedsAnAd()
    {
        OpenShop(true);
        // In video mode row 0 hides its buy button and shows the ad button.
        Assert.False(Active(Row + "0/btnBuy"));
        Click(Row + "0/btnVideo");
        Assert.Equal(1, Dragons(1));
        Assert.False(Active("ShopView"));
        Assert.Equal("飞龙", Text("VideoGetMergeItemView/GroupInfo/lblName"));
        Click("VideoGetMergeItemView/btnClose");

        Click("MainView/GroupButton/btnShop");
        Assert.False(Active(Row + "0/btnVideo"));
        // The ad button comes back only after VideoRewardCD has elapsed.
        Wait(GameConfigSelf.VideoRewardCD);
        Assert.True(Active(Row + "0/btnVideo"));
        // Offline, the ad button shows the no-video tip and places nothing.
        Application.internetReachability = NetworkReachability.NotReachable;
        Click(Row + "0/btnVideo");
        Assert.Equal(GameConfigSelf.Tip_NoMoreViedo, Tip);
        Assert.Equal(1, Dragons(1));
    }

    [Fact]
    public void ShopClosesShowAnInterstitialAtTheIntervalUnlessAdsRemoved()
    {
        var log = Log();
        for (int i = 0; i < 20; i++)
        {
            if (i == 10)
                Player.IsRemoveAD = true;
            OpenShop();
            Click("ShopView/btnClose");
            // The count is 0 for the first nine closes, 1 from the tenth on, and stays 1 once
            // IsRemoveAD is set at i == 10.
            Assert.Equal(i < 9 ? 0 : 1, log.FindAll(l => l == "[ad] interstitial shown").Count);
        }
    }

    [Fact]
    public void BuyLevelUpUpgradesByDiamondsOrAdElseMakesTheBoughtLevel()
    {
        Player.UnLockMaxItemLevel = 6;
        // At 100 the purchase opens BuyLevelUpView instead of placing the bought dragon and sets
        // the probability back to 0.
        Player.BuyLevelUpProbability = 100;
        OpenShop();
        Click(Row + "0/btnBuy");
        Assert.Equal(0, Dragons(1));
        Assert.Equal(0, Player.BuyLevelUpProbability);
        Click(Up + "btnDiamond");
        Assert.Equal(GameConfigSelf.Tip_LackOfDiamonds, Tip);
        Player.Diamonds = 3;
        // Upgrading costs 3 diamonds; after 0.5 seconds the view is gone and one dragon of the
        // offered level is on the board.
        Click(Up + "btnDiamond");
        Wait(0.5f);
        Assert.False(Active("BuyLevelUpView"));
        Assert.Equal(0, Player.Diamonds);
        // The level number follows a three-character prefix in the label.
        Assert.Equal(1, Dragons(int.Parse(Text("BuyLevelUpView/GroupInfo/lblNewLevel").Substring(3))));
        View<MainView>("MainView").listCellItem.ForEach(c => c.RemoveItem());

        // With probability 0 the row 2 purchase places a level 3 dragon directly and raises the
        // probability to 20.
        Click(Row + "2/btnBuy");
        Assert.Equal(20, Player.BuyLevelUpProbability);
        Assert.Equal(1, Dragons(3));
        Player.BuyLevelUpProbability = 100;
        Click(Row + "1/btnBuy");
        // Closing the offer places the dragon that was bought, here level 2.
        Click(Up + "btnClose");
        Assert.Equal(1, Dragons(2));

        Player.BuyLevelUpProbability = 100;
        Click(Row + "0/btnBuy");
        Assert.True(Active(Up + "btnDiamond"));
        // The ad upgrade also skips the level 1 dragon, leaving three items on the board.
        Click(Up + "btnVideo");
        Wait(0.5f);
        Assert.Equal(0, Dragons(1));
        Assert.Equal(3, View<MainView>("MainView").listCellItem.FindAll(c => c.IsHaveMergeItem()).Count);
    }

    [Fact]
    public void TreasureBoxGivesEarningsOrEggsAndLogsAnEmptyClose()
    {
        var log = Log();
        for (int i = 0; i < 3; i++)
            EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, CreateItemType.Buy, 1);
        Click("MainView/GroupButton/btnTreasureBox");
        // With dragons on the board the box offers earnings; paying 3 diamonds sets
        // FiveEarningTime to 60 and closes without the empty-close event.
        Assert.True(Active(Box + "GroupInfo/GroupEarning"));
        Click(Box + "GroupButton/btnDiamond");
        Assert.Equal(GameConfigSelf.Tip_LackOfDiamonds, Tip);
        Player.Diamonds = 3;
        Click(Box + "GroupButton/btnDiamond");
        Assert.Equal(60, Player.FiveEarningTime);
        Assert.False(Active("TreasureBoxView"));
        Assert.DoesNotContain("[event] RewardBox_Close ", log);

        View<MainView>("MainView").listCellItem.ForEach(c => c.RemoveItem());
        // On an empty board the box alternates between offers; each close without taking one logs
        // the close event, until the box offer shows.
        while (true)
        {
            Click("MainView/GroupButton/btnTreasureBox");
            if (Active(Box + "GroupInfo/GroupBox"))
                break;
            Click(Box + "btnClose");
            Assert.Contains("[event] RewardBox_Close ", log);
        }
        Click(Box + "GroupButton/btnVideo");
        // The ad on the box offer places 4 boxes on the board.
        Assert.Equal(4, View<MainView>("MainView").listCellItem.FindAll(c => c.IsHaveMergeItem() && c.GetItem.IsBox).Count);
    }
}
