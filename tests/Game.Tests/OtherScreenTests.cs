/*
 * Drives the quests, rank, settings, reset, quit and wheel screens by clicking UI hierarchy paths
 * and checking labels, active flags and player values through the GameTest helpers. Log records
 * the text of every Unity log message raised during one action, and several tests assert on tagged
 * lines such as "[sound]", "[music]" or "[video]" that the game writes. Loading scene 1 and
 * stepping one frame stands for a restart, which checks that quest progress, received rows and
 * switch states are kept.
 */
using System;
using System.Collections.Generic;
using GameCenter.Util;
using LocalModels;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OtherScreenTests : GameTest
{
    private const string Quests = "QuestsView/GroupList/Scroll View/Grid/";
    private const string NewMark = "MainView/GroupButton/btnQuests/objNew";
    private const string Rank = "RankView/GroupRank/Scroll View";
    private const string Info = "SettingView/GroupInfo/";

    /// <summary>
    /// Returns only the message text (the first LogCallback argument, before stack trace and log
    /// type) and unsubscribes once the action returns.
    /// </summary>
    private static List<string> Log(Action action)
    {
        List<string> lines = new List<string>();
        Application.LogCallback add = (c, s, t) => lines.Add(c);
        Application.logMessageReceived += add;
        action();
        Application.logMessageReceived -= add;
        return lines;
    }

    private static void Buy()
    {
        // Raises the same event a purchase raises, with CreateItemType.Buy and 1, so quest
        // counters move without going through the shop.
        EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, CreateItemType.Buy, 1);
    }

    [Fact]
    public void QuestsFollowMergesAndBuysAndPayOnce()
    {
        Click("MainView/GroupButton/btnQuests");
        // Rows #0 and #4 are group titles, so the quest rows of the first group sit at #1 to #3.
        Assert.Equal("Group_Title1", Find(Quests + "#0").name);
        Assert.Equal("购买5条龙", Text(Quests + "#2/lblDesc"));
        Assert.Equal("Group_Title2", Find(Quests + "#4").name);
        // The receive button stays disabled until the row's count reaches its target.
        Assert.False(Find(Quests + "#2/btnReceive").GetComponent<UIButton>().isEnabled);
        for (int i = 0; i < 5; i++)
            Buy();
        Assert.Equal("5/5", Text(Quests + "#2/lblProgress"));
        // Dragging one board item onto another is a merge; Wait(1) lets it finish before any
        // progress label is read.
        UICamera.Drag(Find("MainView/GroupCell/Cell1/MergeItem"), Find("MainView/GroupCell/Cell0/MergeItem"));
        Wait(1);
        Assert.Equal("1/5", Text(Quests + "#1/lblProgress"));
        Assert.Equal("2/5", Text(Quests + "#5/lblProgress"));
        Assert.True(Active(NewMark));
        double gold = Player.Gold;
        // Receiving pays 2000 gold, replaces the row with the next quest in its chain and clears
        // the new mark once nothing else can be claimed.
        Click(Quests + "#2/btnReceive");
        Assert.Equal(gold + 2000, Player.Gold);
        Assert.Equal("+2000", Text("RewardView/RewardItem/lblItemNum"));
        Assert.Equal("合成20次龙", Text(Quests + "#2/lblDesc"));
        Assert.False(Active(NewMark));
    }

    [Fact]
    public void QuestProgressIsKeptAndReceivedRowsLeaveForGood()
    {
        // A box is not a buy.
        EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, CreateItemType.Box, 1);
        Buy();
        // Values written under Key_Progress plus an index before the reload.
        PlayerPrefs.SetInt(QuestsData.Key_Progress + 1, 20);
        PlayerPrefs.SetInt(QuestsData.Key_Progress + 3, 10);
        SceneManager.LoadScene(1);
        Engine.Step(Engine.FrameStep);
        // Entry 1 reads 1 after the reload, matching the single buy above rather than the 20
        // written under its key.
        Assert.Equal(1, ModuleManager.GetQuestsModule().listQuestsData[1].Progress);
        Assert.True(Active(NewMark));
        // Everything done: each row pays once, then the banner shows alone.
        PlayerPrefs.SetInt(QuestsData.Key_Progress + 2, 50);
        int diamonds = Player.Diamonds;
        Click("MainView/GroupButton/btnQuests");
        // Each round claims whatever row sits at #1 and dismisses the popup; six rounds empty the
        // list and pay 47 diamonds in total.
        for (int i = 0; i < 6; i++)
        {
            Click(Quests + "#1/btnReceive");
            Click("RewardView/btnReward");
        }
        Assert.Equal(diamonds + 47, Player.Diamonds);
        Assert.True(Active("QuestsView/Group_Complish"));
        Assert.False(Active(Quests + "Group_Title1") || Active(Quests + "Group_Title2"));
        Assert.False(Active(NewMark));
        // Received rows stay gone across a restart, so the completion banner shows again.
        SceneManager.LoadScene(1);
        Engine.Step(Engine.FrameStep);
        Click("MainView/GroupButton/btnQuests");
        Assert.True(Active("QuestsView/Group_Complish"));
    }

    [Fact]
    public void RankShowsTheTopHundredWithThePlayerOrNoNetwork()
    {
        // With these earnings the player's own place comes out as 50.
        Player.TotalEarnings = 14200000;
        Click("MainView/GroupButton/btnRank");
        // The grid holds 8 rows that are refilled while scrolling, not one row per entry.
        Assert.Equal(8, Find(Rank + "/Grid").transform.childCount);
        Assert.Equal("1", Text(Rank + "/Grid/#0/lblRank"));
        Assert.Equal("50", Text("RankView/GroupRank/GroupMyRank/RankItem/lblRank"));
        // After scrolling by 49 the first visible row is the player's own entry, followed by place
        // 51.
        UICamera.Scroll(Find(Rank), 49);
        Assert.Equal("我", Text(Rank + "/Grid/#0/lblName"));
        Assert.Equal("51", Text(Rank + "/Grid/#1/lblRank"));
        // Scrolling by 100 reaches the bottom, where the last of the 8 rows shows place 100.
        UICamera.Scroll(Find(Rank), 100);
        Assert.Equal("100", Text(Rank + "/Grid/#7/lblRank"));
        Click("RankView/GroupButton/btnClose");
        // Offline, the rank view shows the no-network group instead of the list.
        Application.internetReachability = NetworkReachability.NotReachable;
        Click("MainView/GroupButton/btnRank");
        Assert.True(Active("RankView/GroupNoNetWork"));
        Assert.False(Active("RankView/GroupRank"));
    }

    [Fact]
    public void SettingsSwitchSoundMusicAndAdsAndAreKept()
    {
        // Opening settings plays the video frame, and closing them stops it.
        Assert.Contains("[video] play", Log(() => Click("MainView/GroupButton/btnSetting")));
        Assert.True(GameManager.Instance.VideoFrame.activeSelf);
        Click(Info + "item1/btn_on");
        Assert.True(Active(Info + "item1/btn_off") && !Active(Info + "item1/btn_on"));
        // With the first switch off, PlayAudio logs nothing.
        Assert.Empty(Log(() => PlaySoundManager.Instance.PlayAudio("spin_Rotation")));
        Click(Info + "item2/btn_on");
        // The third switch withdraws personalized-ad consent.
        Click(Info + "item3/btn_on");
        Assert.False(Active(Info + "item3/btn_on/OK"));
        Assert.False(MachbirdSDK.IsPersonalizedAdAgree());
        Assert.Contains("[video] stop", Log(() => Click("SettingView/btnClose")));
        Assert.False(GameManager.Instance.VideoFrame.activeSelf);

        SceneManager.LoadScene(1);
        Engine.Step(Engine.FrameStep);
        Click("MainView/GroupButton/btnSetting");
        // Both switches come back off after the restart.
        Assert.True(Active(Info + "item1/btn_off") && Active(Info + "item2/btn_off"));
        Assert.Empty(Log(() => PlaySoundManager.Instance.PlayAudio("spin_Rotation")));
        Assert.Contains("[music] bg_Music", Log(() => Click(Info + "item2/btn_off")));
        Click(Info + "item1/btn_off");
        Assert.Contains("[sound] spin_Rotation", Log(() => PlaySoundManager.Instance.PlayAudio("spin_Rotation")));
    }

    [Fact]
    public void ResetAsksFirstThenStartsClean()
    {
        Player.Gold = 500;
        Buy();
        Click("MainView/GroupButton/btnSetting");
        Click("SettingView/GroupButton/btnStart");
        Click("QuestDataView/GroupButton/btnNO");
        Click("SettingView/GroupButton/btnStart");
        Click("QuestDataView/btnClose");
        Assert.False(Active("QuestDataView"));
        Assert.True(Active("SettingView"));
        Click("SettingView/GroupButton/btnStart");
        Click("QuestDataView/GroupButton/btnYES");
        // Confirming closes the settings view, puts gold back to 10000 and sets quest progress to
        // 0.
        Assert.Null(View<SettingView>(ViewName.SettingView));
        Assert.Equal(10000, Player.Gold);
        Assert.Equal("10,000", Text("MainView/GroupUp/lblGoldValue"));
        Assert.Equal(0, ModuleManager.GetQuestsModule().listQuestsData[1].Progress);
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        Engine.PressKey(KeyCode.Escape);
        // The key press is only handled on the next frame step, which opens QuitView.
        Engine.Step(Engine.FrameStep);
        Click("QuitView/GroupButton/btnNo");
        Assert.False(Active("QuitView"));
        Assert.False(Engine.QuitRequested);
        Engine.PressKey(KeyCode.Escape);
        Engine.Step(Engine.FrameStep);
        Click("QuitView/GroupButton/btnYes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void WheelSlotShowsItsRowAndTicks()
    {
        TurntableRewardItem item = UnityEngine.Object.Instantiate(
            ResourceManager.Load<TurntableRewardItem>("Prefab/Game/UI/UIItem/TurntableRewardItem"));
        // Config element 2 is expected to show as a diamond icon with amount 5.
        item.RefreshItem(new TurntableData(LocalModelManager.GetSingleton().GetTurntableConfig_ItemModelInstance().GetElementById(2)));
        Assert.Equal("UI_Icon_09", item.transform.Find("picItemIcon").GetComponent<UISprite>().spriteName);
        Assert.Equal("钻石x5", item.transform.Find("lblItemNum").GetComponent<UILabel>().text);

        GameObject wheel = new GameObject("Wheel");
        wheel.AddComponent<BoxCollider>();
        wheel.AddComponent<TurntableSoundCollider>();
        GameObject pointer = new GameObject("Pointer");
        pointer.AddComponent<BoxCollider>();
        // Any collider touching the TurntableSoundCollider plays the spin sound.
        Assert.Contains("[sound] spin_Rotation", Log(() => Engine.Trigger(wheel, pointer)));
    }
}
