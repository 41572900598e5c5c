/*
 * Drives the merge board of a freshly started game, which GameTest sets up for each test. Items
 * are made by firing CreateMergeItem, found by their scene path under a cell, and moved with
 * UICamera.Drag plus one frame; Wait advances time. Assertions then read labels, sprite names,
 * active flags and PlayerInfo. The tests expect each new item to fill the lowest-numbered free
 * cell, so cell indices in later steps follow from the order of earlier Create calls and drops.
 */
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
    /// <summary>
    /// Prefix to which a cell index is appended: Cell + 3 gives "MainView/GroupCell/Cell3".
    /// </summary>
    private const string Cell = "MainView/GroupCell/Cell";

    /// <summary>
    /// Fires the event with the item type first and the level second; most calls use the default
    /// Buy type.
    /// </summary>
    private static void Create(int level, CreateItemType type = CreateItemType.Buy)
    {
        EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, type, level);
    }

    /// <summary>
    /// Null when the cell holds no MergeItem object, so Assert.Null(Item(n)) checks that a cell is
    /// empty.
    /// </summary>
    private static MergeItem Item(int cell)
    {
        GameObject go = Engine.Find(Cell + cell + "/MergeItem");
        return go == null ? null : go.GetComponent<MergeItem>();
    }

    private static string Icon(string path)
    {
        return Find(path).GetComponent<UISprite>().spriteName;
    }

    /// <summary>
    /// One frame is run after the drop so that work the drop leaves for the next frame is done
    /// before the test asserts.
    /// </summary>
    private static void Drag(string item, string surface)
    {
        UICamera.Drag(Find(item), Find(surface));
        Engine.Step(Engine.FrameStep);
    }

    [Fact]
    public void BoardShowsLockedCellsAndFollowsGoldAndDiamonds()
    {
        MainView main = View<MainView>(ViewName.MainView);
        // Of the 15 cells, 6 count as free at the start and cell 6 shows its lock.
        Assert.Equal(15, main.listCellItem.Count);
        Assert.Equal(6, main.GetNullCellItem().Count);
        Assert.True(Active(Cell + "6/picLock"));
        Assert.Equal("10,000", Text("MainView/GroupUp/lblGoldValue"));
        Player.Diamonds = 7;
        Player.Gold = 2000000;
        // The labels are read only after a second of engine time, so they are expected to refresh
        // during play rather than at the moment of assignment.
        Wait(1);
        Assert.Equal("7", Text("MainView/GroupUp/lblDiamondsValue"));
        Assert.Equal("2,000K", Text("MainView/GroupUp/lblGoldValue"));
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnShowQuestsNewIcon, true);
        Assert.True(Active("MainView/GroupButton/btnQuests/objNew"));
    }

    [Fact]
    public void DragMergesSwapsMovesAndDeletes()
    {
        Create(1);
        Create(1);
        Create(2);
        Assert.Equal(3, ViewTools.GetAllCellMaxLevel());
        bool zoneShown = false;
        // Records whether the delete zone is shown at the moment a drag starts; after the drop it
        // must be hidden again.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnDragItemStart, v => zoneShown = Active("MainView/DeleteMergeItem"));
        Drag(Cell + "1/MergeItem", Cell + "0/MergeItem");
        Assert.True(zoneShown);
        Assert.False(Active("MainView/DeleteMergeItem"));
        // The source cell empties at once, but the target is still level 1 at 0.1 s and level 2 by
        // 0.5 s, so the merge completes in between.
        Assert.Null(Item(1));
        Wait(0.1f);
        Assert.Equal(1, Item(0).mergeItemData.Data.level);
        Wait(0.4f);
        Assert.Equal(2, Item(0).mergeItemData.Data.level);
        Assert.Equal("Dragon_02", Icon(Cell + "0/MergeItem/picIcon"));

        // Cell 1 was freed by the merge, so this level-3 item lands there; dropped on cell 2's
        // level-2 item, the two differ in level and swap, each snapped to its cell's origin.
        Create(3);
        Drag(Cell + "1/MergeItem", Cell + "2/MergeItem");
        Assert.Equal(3, Item(2).mergeItemData.Data.level);
        Assert.Equal(Vector3.zero, Item(2).transform.localPosition);
        Assert.Equal(2, Item(1).mergeItemData.Data.level);

        // Dropped on the empty cell itself rather than on an item, the item moves there.
        Drag(Cell + "2/MergeItem", Cell + "5");
        Assert.Null(Item(2));
        Assert.Equal(3, Item(5).mergeItemData.Data.level);

        Drag(Cell + "5/MergeItem", "MainView/DeleteMergeItem");
        Assert.Null(Item(5));
        // Items remain in cells 0 and 1, so 6 - 2 = 4 cells are free.
        Assert.Equal(4, View<MainView>(ViewName.MainView).GetNullCellItem().Count);

        // A locked cell's collider is off, so the pointer is released over nothing.
        Drag(Cell + "0/MergeItem", Cell + "6");
        Assert.Equal(Vector3.zero, Item(0).transform.localPosition);
    }

    [Fact]
    public void DragRefusesBoxesGuideAndTopLevel()
    {
        // A Box item cannot be dragged away; clicking it opens it into a level-1 dragon with the
        // Dragon_01 icon.
        Create(1, CreateItemType.Box);
        Assert.True(Item(0).IsBox);
        Drag(Cell + "0/MergeItem", Cell + "3");
        Assert.NotNull(Item(0));
        Click(Cell + "0/MergeItem");
        Assert.False(Item(0).IsBox);
        Assert.Equal("Dragon_01", Icon(Cell + "0/MergeItem/picIcon"));

        Create(1);
        // While guide 3 runs, the drop onto an equal item is refused: the target stays level 1 and
        // the source springs back. The guide is closed afterwards so it does not block the later
        // steps.
        GameManager.Instance.guideView.StartGuide(3);
        Drag(Cell + "0/MergeItem", Cell + "1/MergeItem");
        Wait(1);
        Assert.Equal(1, Item(1).mergeItemData.Data.level);
        Assert.Equal(Vector3.zero, Item(0).transform.localPosition);
        GameManager.Instance.guideView.CloseGuide(3);

        // Cells 0 and 1 are taken, so the two level-12 items go to cells 2 and 3; merging them is
        // refused with the max-level tip and both stay level 12.
        Create(12);
        Create(12);
        Drag(Cell + "3/MergeItem", Cell + "2/MergeItem");
        Wait(1);
        Assert.Equal(Vector3.zero, Item(3).transform.localPosition);
        Assert.Equal(12, Item(2).mergeItemData.Data.level);
        Assert.Equal(GameConfigSelf.Tip_MaxLevel, Text("TipsView/Label"));
    }

    [Fact]
    public void CreateFillsFreeCellsThenTipsAndEggsWait()
    {
        // Six creates fill the six free cells; locked cell 6 stays empty and a seventh create only
        // shows the no-cell tip.
        for (int i = 0; i < 6; i++)
            Create(1);
        Assert.Empty(View<MainView>(ViewName.MainView).GetNullCellItem());
        Assert.Null(Item(6));
        Create(1);
        Assert.Equal(GameConfigSelf.Tip_NoCell, Text("TipsView/Label"));

        // Deleting cell 1's item frees one cell, so only one of the two queued eggs is placed, as
        // a box in cell 1. The other waits until the drop of cell 2 onto cell 3 frees cell 2.
        Drag(Cell + "1/MergeItem", "MainView/DeleteMergeItem");
        Player.GoldenDragonEggQueue = 2;
        View<MainView>(ViewName.MainView).OpenGoldenDragonTween();
        Assert.True(Item(1).IsBox);
        Assert.Equal(1, Player.GoldenDragonEggQueue);
        Drag(Cell + "2/MergeItem", Cell + "3/MergeItem");
        Wait(1);
        Assert.True(Item(2).IsBox);
        Assert.Equal(0, Player.GoldenDragonEggQueue);
    }

    [Fact]
    public void MergeAboveMaxLevelLevelsUpAndCloseUnlocks()
    {
        // Two level-1 items merge into a level above the unlocked maximum, which raises the player
        // to level 2 and adds 500 gold: 10,000 + 500 = 10,500.
        Create(1);
        Create(1);
        Drag(Cell + "1/MergeItem", Cell + "0/MergeItem");
        Wait(1);
        Assert.Equal(2, Player.Level);
        Assert.Equal(2, Player.UnLockMaxItemLevel);
        Assert.Equal(10500, Player.Gold);
        Assert.Equal("2", Text("LevelUpView/GroupLevel/lblLevel"));
        Assert.Equal("等级.1", Text("LevelUpView/GroupSlider/lblSliderStartLeve"));
        Assert.Equal("等级.7", Text("LevelUpView/GroupSlider/Reward3/lblLevel"));
        // Compared to three decimal places; the value matches (2 - 1) / (7 - 1) for level 2
        // between the slider's labels for levels 1 and 7.
        Assert.Equal(1f / 6, Find("LevelUpView/GroupSlider/Slider/picFg").GetComponent<UISprite>().fillAmount, 3);
        Assert.Equal(GameConfigSelf.CellIconName, Icon("LevelUpView/GroupReward/RewardItem1/picIcon"));
        Assert.Equal("+500", Text("LevelUpView/GroupReward/RewardItem2/lblValue"));
        Assert.True(Active(Cell + "6/picLock"));
        // Cell 6 unlocks only once the level-up view is closed, which also shows the gold tween
        // and moves the guide to 9.
        Click("LevelUpView/btnClose");
        Assert.False(Active("LevelUpView"));
        Assert.False(Active(Cell + "6/picLock"));
        Assert.Equal(GameConfigSelf.GoldIconName, Icon("MainView/AddCurrencyTween/picIcon"));
        Assert.Equal(9, GameManager.Instance.guideView.NowGuideID);
    }

    [Fact]
    public void RunwayEarnsWhileDragonsRun()
    {
        // Items of levels 1, 2 and 2 go to the runway; the running ones show gray icons yet stay
        // draggable. Together they earn 16 gold a second, so one second later gold is 10,016.
        Create(1);
        Create(2);
        Create(2);
        Click("MainView/GroupButton/btnStats");
        Drag(Cell + "0/MergeItem", "MainView/GroupRunway/RunwayEnter");
        Drag(Cell + "1/MergeItem", "MainView/GroupRunway/RunwayEnter");
        Drag(Cell + "2/MergeItem", "MainView/GroupRunway/RunwayEnter");
        Assert.Equal("Dragon_01", Icon("MainView/GroupRunway/Runway0/picIcon"));
        Assert.Equal("Dragon_01_gray", Icon(Cell + "0/MergeItem/picIcon"));
        Assert.True(Item(2).dragItem.enabled);
        Assert.Equal(16, Player.ScendGold);
        Assert.Equal("16", Text("MainView/StatsView/GroupEarning/PerSec/lblGoldValue"));
        Wait(1);
        Assert.Equal(10016, Player.Gold);
        // With one second of five-fold earning, the next two seconds add 80 (5 x 16) and then 16,
        // so total earnings are 16 + 80 + 16 = 112.
        Player.FiveEarningTime = 1;
        View<MainView>(ViewName.MainView).OpenFiveEarningTween();
        Assert.Equal("00:00:01", Text("MainView/GroupUp/objFiveEarning/lblTime"));
        Wait(2);
        Assert.Equal(10016 + 80 + 16, Player.Gold);
        Assert.Equal(112, Player.TotalEarnings);
        Assert.Equal("112", Text("MainView/StatsView/GroupEarning/Total/lblGoldValue"));
        Assert.False(Active("MainView/GroupUp/objFiveEarning"));

        // Clicking cell 0 calls its level-1 dragon back, which removes 5 of the 16 gold per
        // second.
        Click(Cell + "0/MergeItem");
        Assert.Equal(11, Player.ScendGold);
        Assert.False(Active("MainView/GroupRunway/Runway0/picIcon"));
        // Cell 1's dragon is still running, so dropping cell 2's item on it leaves both at level
        // 2.
        Drag(Cell + "2/MergeItem", Cell + "1/MergeItem");
        Assert.Equal(2, Item(2).mergeItemData.Data.level);
        Click("MainView/GroupButton/btnStats");
        Assert.False(Active("MainView/StatsView"));
    }

    [Fact]
    public void GoldIconTweensOnlyAtTheTweenEnd()
    {
        UITweener tween = Find("MainView/GroupUp/picGoldIcon").GetComponent<UITweener>();
        // Touching the runway entry leaves the gold icon's tween untouched; only reaching the icon
        // itself plays it to the end, at factor 1.
        Engine.Trigger(Find("MainView/GroupRunway/GoldItem"), Find("MainView/GroupRunway/RunwayEnter"));
        Assert.Equal(0, tween.tweenFactor);
        Engine.Trigger(Find("MainView/GroupRunway/GoldItem"), Find("MainView/GroupUp/picGoldIcon"));
        Assert.Equal(1, tween.tweenFactor);
    }

    [Fact]
    public void TrailingFollowsAndTints()
    {
        GameObject target = new GameObject("target");
        target.transform.position = new Vector3(3, 4, 5);
        Trailing trail = new GameObject("trail").AddComponent<Trailing>();
        trail.gameObject.AddComponent<TrailRenderer>();
        trail.target = target.transform;
        // After 0.1 s the trail sits at the target's x and y, but at z -1.
        Wait(0.1f);
        Assert.Equal(new Vector3(3, 4, -1), trail.transform.position);
        // The tint is given as RRGGBBAA hex and compared with HexToColor's result on the first
        // material's _TintColor.
        trail.SetRendererColor("FF000080");
        Assert.Equal(ViewTools.HexToColor("FF000080"), trail.GetComponent<TrailRenderer>().materials[0].GetColor("_TintColor"));
    }

    [Fact]
    public void GuideRunsOneStepAndMarksItPlayed()
    {
        GuideView guide = GameManager.Instance.guideView;
        // An unknown guide id gives null; closing a guide resets NowGuideID to 0 and marks that
        // guide played.
        Assert.Null(guide.GetUserGuide(99));
        guide.StartGuide(4);
        Assert.Equal(4, guide.NowGuideID);
        guide.CloseGuide(4);
        Assert.Equal(0, guide.NowGuideID);
        Assert.True(guide.GetUserGuide(4).IsPlay);
    }

    [Fact]
    public void GetDiamonsPlaysTheDiamondTween()
    {
        ViewTools.GetDiamons();
        Assert.Equal(GameConfigSelf.DiamondsIconName, Icon("UI Root/AddDiamondTween(Clone)/picIcon"));
        // The cloned tween object under UI Root is gone after 2.1 s.
        Wait(2.1f);
        Assert.Null(Engine.Find("UI Root/AddDiamondTween(Clone)"));
    }
}
