using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
    private const string Cell = "MainView/GroupCell/Cell";

    private static void Create(int level, CreateItemType type = CreateItemType.Buy)
    {
        EventDispatcher.Instance.InvokeTrigger(EventNameList.CreateMergeItem, type, level);
    }

    private static int Level(int cell)
    {
        return Find(Cell + cell + "/MergeItem").GetComponent<MergeItem>().mergeItemData.Data.level;
    }

    private static void Drag(string item, string surface)
    {
        UICamera.Drag(Find(item), Find(surface));
        Engine.Step(Engine.FrameStep);
    }

    [Fact]
    public void BoardStartsWithLevelOneCellsAndLabels()
    {
        MainView main = View<MainView>(ViewName.MainView);
        Assert.Equal(15, main.listCellItem.Count);
        Assert.Equal(6, main.GetNullCellItem().Count);
        Assert.True(Active(Cell + "6/picLock"));
        Assert.Equal("10,000", Text("MainView/GroupUp/lblGoldValue"));
        Player.Diamonds = 7;
        Assert.Equal("7", Text("MainView/GroupUp/lblDiamondsValue"));
        Player.Gold = 2000000;
        Wait(1);
        Assert.Equal("2,000K", Text("MainView/GroupUp/lblGoldValue"));
    }

    [Fact]
    public void TwoDragonsOfOneLevelMerge()
    {
        Create(1);
        Create(1);
        Drag(Cell + "1/MergeItem", Cell + "0/MergeItem");
        Wait(0.6f);
        Assert.Equal(2, Level(0));
        Assert.False(Active(Cell + "1/MergeItem"));
    }
}
