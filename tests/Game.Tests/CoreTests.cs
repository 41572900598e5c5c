/*
 * Checks the game's parts outside the merge board. These are the console Player started through
 * Program.Main, tips, the reward view, the purchase loading overlay, EncryptUtil, ViewTools
 * formatting and rewards, the LocalModels table facades against the LocalData files, and guide
 * flags kept in PlayerPrefs. Each test starts on GameTest's fresh game with cleared PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LocalModels;
using UnityEngine;
using Xunit;

public class CoreTests : GameTest
{
    [Fact]
    public void PlayerStartsTheGameShowsGoldAndDiamondsAndQuits()
    {
        // The Player builds its own scene, as it does when started by hand.
        Engine.Reset();
        TextReader stdin = Console.In;
        TextWriter stdout = Console.Out;
        var output = new StringWriter();
        Console.SetIn(new StringReader("show MainView\nquit\nshow UI Root\n"));
        Console.SetOut(output);
        // Console input and output are swapped for in-memory ones and put back in finally, even if
        // Main throws, so later tests write to the real console again.
        try
        {
            // Main works through the scripted commands and returns 0 after quit; its printed dump
            // lists each label with its quoted text.
            Assert.Equal(0, Program.Main());
        }
        finally
        {
            Console.SetIn(stdin);
            Console.SetOut(stdout);
        }
        string text = output.ToString();
        Assert.Contains("lblGoldValue \"10,000\"", text);
        Assert.Contains("lblDiamondsValue \"0\"", text);
        Assert.DoesNotContain("GuideView", text);   // nothing after quit ran
    }

    [Fact]
    public void TipShowsItsTextAndClosesAfterTheLastTipsTimer()
    {
        // A second tip restarts the closing timer: 1 s after it the view is still up, and 1.3 s
        // after it the view is gone.
        TipsView.ShowTips("first");
        Assert.Equal("first", Text("TipsView/Label"));
        Wait(1f);
        TipsView.ShowTips("second");
        Wait(1f);
        Assert.True(Active("TipsView"));
        Assert.Equal("second", Text("TipsView/Label"));
        Wait(0.3f);
        Assert.False(Active("TipsView"));
    }

    [Fact]
    public void RewardShowsIconAndTextAndItsButtonCallsBackOnceAndCloses()
    {
        int calls = 0;
        // The callback only counts calls, so a repeated or leftover call shows as a count above 1.
        RewardView.ShowReward("UI_Icon_09", "+5", () => calls++);
        Assert.True(RewardView.isOpen);
        Assert.Equal("+5", Text("RewardView/RewardItem/lblItemNum"));
        Assert.Equal("UI_Icon_09", Find("RewardView/RewardItem/picItemIcon").GetComponent<UISprite>().spriteName);
        Click("RewardView/btnReward");
        Assert.Equal(1, calls);
        Assert.False(Active("RewardView"));
        Assert.False(RewardView.isOpen);

        // Without a callback the button still closes the view; the old callback is gone.
        RewardView.ShowReward("UI_Icon_13", "+2000", null);
        Click("RewardView/btnReward");
        Assert.Equal(1, calls);
        Assert.False(Active("RewardView"));
    }

    [Fact]
    public void PurchaseOverlayClosesWhenToldOrAfterAMinute()
    {
        // Without a call to close it, the overlay goes away on its own between 59.5 and 60.5 s.
        ViewTools.SetPurchaserLoading(true);
        Assert.True(Active("LoadingStoreView"));
        ViewTools.SetPurchaserLoading(false);
        Assert.False(Active("LoadingStoreView"));

        ViewTools.SetPurchaserLoading(true);
        Wait(59.5f);
        Assert.True(Active("LoadingStoreView"));
        Wait(1f);
        Assert.False(Active("LoadingStoreView"));
    }

    [Fact]
    public void EncryptUtilRoundTripsKeepsTextOnABadKeyAndEscapesUrls()
    {
        // DES with an 8-character key round-trips; with the 5-character "short" key the text comes
        // back unchanged.
        string secret = a.EncryptUtil.DesEncrypt("金币 10000", "12345678");
        Assert.NotEqual("金币 10000", secret);
        Assert.Equal("金币 10000", a.EncryptUtil.DesDecrypt(secret, "12345678"));
        Assert.Equal("plain", a.EncryptUtil.DesEncrypt("plain", "short"));
        // A space becomes '+', while '&' and '=' are percent-encoded.
        Assert.Equal("a+b%26c%3D1", a.EncryptUtil.UrlEncode("a b&c=1"));
    }

    [Fact]
    public void ViewToolsFormatsGoldTimeAndColour()
    {
        // Below a million the number shows with comma grouping. Beyond that, each further factor
        // of 1000 moves the suffix along K, M, B, T, Q and E, with the digits counting thousands
        // of that unit: 2,500,000 / 1000 = 2,500K.
        Assert.Equal("999,999", ViewTools.GoldToString(999999));
        Assert.Equal("2,500K", ViewTools.GoldToString(2500000));
        Assert.Equal("1,000M", ViewTools.GoldToString(1e9));
        Assert.Equal("3,400B", ViewTools.GoldToString(3.4e12));
        Assert.Equal("1,000T", ViewTools.GoldToString(1e15));
        Assert.Equal("1,000Q", ViewTools.GoldToString(1e18));
        Assert.Equal("5,000E", ViewTools.GoldToString(5e21));

        // 3725 s = 1 h 2 min 5 s; the out strings carry the h, m and s units, and 360000 s shows
        // as 100 hours without a cap.
        Assert.Equal("01:02:05", ViewTools.TimeToString(out string h, out string m, out string s, 3725));
        Assert.Equal("1h 2m 5s", h + " " + m + " " + s);
        Assert.Equal("100:00:00", ViewTools.TimeToString(out h, out m, out s, 360000));

        // Hex RRGGBBAA, each pair over 255: hex 80 is 128, so blue and alpha are 128/255.
        Color c = ViewTools.HexToColor("FF008080");
        Assert.Equal(new[] { 1f, 0f, 128 / 255f, 128 / 255f }, new[] { c.r, c.g, c.b, c.a });
    }

    [Fact]
    public void RewardsGrantDiamondsAndRemoveAdsAndSpendingStopsAtZero()
    {
        Player.Diamonds = 5;
        // Spending 8 of 5 diamonds stops at 0 instead of going negative.
        ViewTools.DoConsume(ItemType.Diamon, -8);
        Assert.Equal(0, Player.Diamonds);

        // Item_Award 1 is diamonds, 2 removes the ads.
        ViewTools.SendReward(new List<RewardItem> { new RewardItem(1, 30), new RewardItem(2, 1) });
        Assert.Equal(30, Player.Diamonds);
        Assert.True(Player.IsRemoveAD);
    }

    [Fact]
    public void EachFacadeFindsEveryShippedRowByItsKey()
    {
        var m = LocalModelManager.GetSingleton();
        // Each table's facade is checked for its row count and key lookups; the key field is id or
        // ID depending on the table.
        Keyed("Rank_Item", m.GetRank_ItemModelInstance().GetAllElements(), m.GetRank_ItemModelInstance().GetElementById, r => r.id);
        Keyed("Scene_Open", m.GetScene_OpenModelInstance().GetAllElements(), m.GetScene_OpenModelInstance().GetElementById, r => r.ID);
        Keyed("Shop_Config", m.GetShop_ConfigModelInstance().GetAllElements(), m.GetShop_ConfigModelInstance().GetElementById, r => r.ID);
        Keyed("Shop_Item", m.GetShop_ItemModelInstance().GetAllElements(), m.GetShop_ItemModelInstance().GetElementById, r => r.id);
        Keyed("Shop_Point", m.GetShop_PointModelInstance().GetAllElements(), m.GetShop_PointModelInstance().GetElementById, r => r.ID);
        Keyed("TreasureGiftConfig_Item", m.GetTreasureGiftConfig_ItemModelInstance().GetAllElements(),
            m.GetTreasureGiftConfig_ItemModelInstance().GetElementById, r => r.id);
        Keyed("TurntableConfig_Item", m.GetTurntableConfig_ItemModelInstance().GetAllElements(),
            m.GetTurntableConfig_ItemModelInstance().GetElementById, r => r.id);

        // The columns land in their fields, text, numbers and large doubles alike.
        var rank = m.GetRank_ItemModelInstance().GetElementById(1);
        // Row 1 of Rank_Item holds RankIndex 1 and a score of 5e9, which is beyond int range, so
        // the double column is read whole.
        Assert.Equal((1, 5e9), (rank.RankIndex, rank.score));
        Assert.Equal("dragon.removead", m.GetShop_PointModelInstance().GetElementById(9).productId);
        Assert.Equal("2:1;1:100", m.GetShop_ConfigModelInstance().GetElementById(21).rewardID);
        Assert.Equal(1.175, m.GetShop_ItemModelInstance().GetElementById(1).priceRise);
    }

    /// <summary>
    /// Counts the non-blank lines of LocalData/&lt;table&gt;.txt and subtracts one for the header.
    /// The facade must hold that many rows, at least one, and return the very same object for each
    /// row's key. A key of -1 must give null, and the table name serves as the failure message.
    /// </summary>
    private static void Keyed<T>(string table, IList<T> all, Func<int, T> byId, Func<T, int> key) where T : class
    {
        int rows = File.ReadAllLines(Path.Combine(Engine.ResourcesRoot, "LocalData", table + ".txt"))
            .Count(line => line.Trim().Length > 0) - 1;
        Assert.True(rows > 0 && rows == all.Count, table);
        foreach (T row in all)
            Assert.Same(row, byId(key(row)));
        Assert.Null(byId(-1));
    }

    [Fact]
    public void GuidePlayedIsKeptUnderItsOwnId()
    {
        // IsPlay is stored in PlayerPrefs under UserGuide plus the id, so a new object with id 3
        // reads true, one with id 4 reads false, and the key exists.
        var guide = new UserGuide { id = 3 };
        Assert.False(guide.IsPlay);
        guide.IsPlay = true;
        Assert.True(new UserGuide { id = 3 }.IsPlay);
        Assert.False(new UserGuide { id = 4 }.IsPlay);
        Assert.True(PlayerPrefs.HasKey(PlayerPrefsTool.UserGuide + 3));
    }
}
