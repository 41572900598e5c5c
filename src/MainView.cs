/*
 * Drives the main board: it binds the HUD labels, a fixed grid of cells and the runway slots, and
 * keeps how many of each are unlocked in step with the player level table. CreateMergeItem events
 * put a dragon or box into the first free cell, OnRunwayAddItem sends a dragon to a free unlocked
 * runway slot and RunwayBack calls it home; every runway change recomputes PlayerInfo.ScendGold
 * from the running dragons. A merge that reaches a new highest dragon level raises the player
 * level, pays that level's rewards and opens LevelUpView, and SetLevelUpRewardItem then widens the
 * unlocked cells and runways. Listeners are added in OnRegisterEvent and removed in OnCancelEvent
 * through the same Listen list.
 */
using System;
using System.Collections.Generic;
using LocalModels;
using LocalModels.Bean;
using UnityEngine;

/// <summary>
/// 主界面
/// </summary>
public class MainView : ViewBase
{
    /// <summary>
    /// Index matches CellIndex, 0 to CellMaxCount-1; this order decides which free cell CreateItem
    /// fills first.
    /// </summary>
    public List<CellItem> listCellItem = new List<CellItem>();
    public Action ShowFunctionUnLockTweenEvent;

    private UILabel lblGold;
    private UILabel lblDiamonds;
    private UITweener goldIconTween;
    private GameObject objQuestsNew;
    private GameObject objVideo;
    private GameObject objFiveEarning;
    private UILabel lblFiveEarningTime;
    private GameObject objDelete;
    private StatsView statsView;
    private AddCurrencyTween addCurrencyTween;
    /// <summary>
    /// Runway slots and the dragon running in each, null when free.
    /// </summary>
    private List<Transform> listRunway = new List<Transform>();
    /// <summary>
    /// Kept the same length as listRunway by InitView, because every loop reads both lists with one
    /// index.
    /// </summary>
    private List<MergeItem> listRunItem = new List<MergeItem>();
    /// <summary>
    /// Cells whose index is at or above this are locked by RefreshLock; it starts from the level
    /// row and grows in SetLevelUpRewardItem.
    /// </summary>
    private int cellCount;
    /// <summary>
    /// Only runway slots below this index are unlocked and tried by OnRunwayAddItem.
    /// </summary>
    private int runwayCount;

    protected override void InitView()
    {
        base.InitView();
        lblGold = transform.Find("GroupUp/lblGoldValue").GetComponent<UILabel>();
        lblDiamonds = transform.Find("GroupUp/lblDiamondsValue").GetComponent<UILabel>();
        goldIconTween = transform.Find("GroupUp/picGoldIcon").GetComponent<UITweener>();
        objFiveEarning = transform.Find("GroupUp/objFiveEarning").gameObject;
        lblFiveEarningTime = transform.Find("GroupUp/objFiveEarning/lblTime").GetComponent<UILabel>();
        objQuestsNew = transform.Find("GroupButton/btnQuests/objNew").gameObject;
        objVideo = transform.Find("GroupButton/btnShop/objVideo").gameObject;
        objDelete = transform.Find("DeleteMergeItem").gameObject;
        statsView = transform.Find("StatsView").GetComponent<StatsView>();
        addCurrencyTween = transform.Find("AddCurrencyTween").GetComponent<AddCurrencyTween>();
        // Every cell from GroupCell/Cell0 to Cell(CellMaxCount-1) must exist, since each found
        // transform is used straight away.
        for (int i = 0; i < GameConfigSelf.CellMaxCount; i++)
        {
            CellItem cell = transform.Find("GroupCell/Cell" + i).GetComponent<CellItem>();
            cell.CellIndex = i;
            listCellItem.Add(cell);
        }
        // Slots are counted from the hierarchy: Runway0, Runway1, ... up to the first missing
        // name, so they must be numbered without gaps; with Runway0 to Runway3 present there are 4
        // slots, each with a null running entry.
        for (Transform slot; (slot = transform.Find("GroupRunway/Runway" + listRunway.Count)) != null; )
        {
            listRunway.Add(slot);
            listRunItem.Add(null);
        }
        // The starting unlock counts come from the level table row for the saved PlayerInfo.Level.
        Player_Item playerItem = SingletonSelf<PlayerInfo>.GetSingleton().GetDataByLevel(SingletonSelf<PlayerInfo>.GetSingleton().Level);
        cellCount = playerItem.cellCount;
        runwayCount = playerItem.runwayCount;
        RefreshLock();
        // Diamonds are drawn once here and then on each OnDiamondsChange; the gold label is drawn
        // in RegisterGoldEvent.
        lblDiamonds.text = SingletonSelf<PlayerInfo>.GetSingleton().Diamonds.ToString();
        ShopVideoRewardTitle(GameManager.Instance.isVideoReward);
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        AddClick("btnShop", () => SingletonSelf<ViewManager>.GetSingleton().OpenView<ShopView>(ViewName.ShopView));
        AddClick("btnShopGift", () => SingletonSelf<ViewManager>.GetSingleton().OpenView<ShopGiftView>(ViewName.ShopGiftView));
        AddClick("btnQuests", () => SingletonSelf<ViewManager>.GetSingleton().OpenView<QuestsView>(ViewName.QuestsView));
        AddClick("btnSetting", () => SingletonSelf<ViewManager>.GetSingleton().OpenView<SettingView>(ViewName.SettingView));
        AddClick("btnRank", () => SingletonSelf<ViewManager>.GetSingleton().OpenView<RankView>(ViewName.RankView));
        AddClick("btnTreasureBox", () => SingletonSelf<ViewManager>.GetSingleton().OpenView<TreasureBoxView>(ViewName.TreasureBoxView));
        AddClick("btnStats", OnBtnStatsClick);
        // Gold listening is kept out of Listen; RegisterGoldEvent adds it and OnCancelEvent
        // removes it on its own.
        RegisterGoldEvent();
        Listen(true);
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        // Listen does not cover OnGoldChange, so it is removed here separately.
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        Listen(false);
    }

    private void Listen(bool add)
    {
        // Picking add or remove once lets one list of event and handler pairs serve both ways, so
        // registration and removal stay matched; a new event must be added to this list to get
        // both.
        Action<string, Action<object>> listen = EventDispatcher.Instance.RemoveListenerTrigger;
        if (add)
            listen = EventDispatcher.Instance.AddListenerTrigger;
        listen(EventNameList.OnDiamondsChange, OnDiamondsChange);
        listen(EventNameList.CreateMergeItem, OnCreateMergeItem);
        listen(EventNameList.OnRunwayAddItem, OnRunwayAddItem);
        listen(EventNameList.DeleteMergeItem, OnDeleteMergeItem);
        listen(EventNameList.OnDragItemStart, OnDragItemStart);
        listen(EventNameList.OnDragItemEnd, OnDragItemEnd);
        listen(EventNameList.OnItemMerge, OnItemMerge);
        listen(EventNameList.OnGoldTweenPlay, OnGoldTweenPlay);
        listen(EventNameList.OnShowQuestsNewIcon, OnShowQuestsNewIcon);
    }

    private void AddClick(string button, EventDelegate.Callback call)
    {
        // Buttons are found by name under GroupButton/, and NGUI's onClick takes the callback
        // wrapped in an EventDelegate.
        transform.Find("GroupButton/" + button).GetComponent<UIButton>().onClick.Add(new EventDelegate(call));
    }

    void Update()
    {
        // Runs each frame; the mark's active state is changed only when it differs from whether
        // time is above zero.
        int time = SingletonSelf<PlayerInfo>.GetSingleton().FiveEarningTime;
        if (objFiveEarning.activeSelf != time > 0)
            objFiveEarning.SetActive(time > 0);
        string h, m, s;
        // The h, m and s outputs are not used; only the returned text fills the label.
        if (time > 0)
            lblFiveEarningTime.text = ViewTools.TimeToString(out h, out m, out s, time);
    }

    /// <summary>
    /// Unlocked cells with no item.
    /// </summary>
    public List<CellItem> GetNullCellItem()
    {
        return listCellItem.FindAll(cell => !cell.IsLock && !cell.IsHaveMergeItem());
    }

    /// <summary>
    /// Called when LevelUpView closes: unlocks the cells and runway slots it counted and shows the
    /// currencies it granted.
    /// </summary>
    public void SetLevelUpRewardItem(LevelUpRewardType[] type, int[] values)
    {
        // type and values are parallel arrays, and values[i] is read only for the two unlock
        // types. Example: CellUnLock with value 2 and cellCount 6 gives 8, opening cells 6 and 7;
        // any type other than the three named falls to the gold branch.
        for (int i = 0; i < type.Length; i++)
        {
            if (type[i] == LevelUpRewardType.CellUnLock)
                cellCount += values[i];
            else if (type[i] == LevelUpRewardType.RunwayUnLock)
                runwayCount += values[i];
            else if (type[i] == LevelUpRewardType.Diamond)
                ViewTools.GetDiamons();
            else
                addCurrencyTween.Show(AddCurrencyTween.Currency.Gold, GetComponent<UIPanel>().depth + 1);
        }
        // Runs once after every entry is counted, so all unlocks apply together.
        RefreshLock();
    }

    private void RefreshLock()
    {
        // Locks by index: with cellCount 8, cells 0 to 7 are open and 8 upwards locked; runway
        // slots show picLock by the same rule against runwayCount.
        for (int i = 0; i < listCellItem.Count; i++)
            listCellItem[i].SetLock(i >= cellCount);
        for (int i = 0; i < listRunway.Count; i++)
            listRunway[i].Find("picLock").gameObject.SetActive(i >= runwayCount);
    }

    public void RegisterGoldEvent()
    {
        // Removing first keeps exactly one registration however often this is called.
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnGoldChange, OnGoldChange);
        lblGold.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().Gold);
    }

    public void ShopVideoRewardTitle(bool isShow)
    {
        objVideo.SetActive(isShow);
    }

    /// <summary>
    /// Puts the queued golden dragon eggs, as boxes, into the free cells; the rest stay queued.
    /// </summary>
    public void OpenGoldenDragonTween()
    {
        PlayerInfo player = SingletonSelf<PlayerInfo>.GetSingleton();
        // The egg row is chosen by UnLockMaxItemLevel and read once before the loop.
        GoldenDragonEggGiftConfig_Item egg = LocalModelManager.GetSingleton().GetGoldenDragonEggGiftConfig_ItemModelInstance().GetElementById(player.UnLockMaxItemLevel);
        // Each pass re-checks the free cells, places one box and lowers the saved queue, so it
        // stops when either runs out. Example: queue 3 with 2 free cells places 2 boxes and leaves
        // 1 queued.
        while (player.GoldenDragonEggQueue > 0 && GetNullCellItem().Count > 0)
        {
            CreateItem(egg.level, true);
            player.GoldenDragonEggQueue--;
        }
    }

    /// <summary>
    /// Shows the five-times earnings mark with its time left; Update hides it when the time is up.
    /// </summary>
    public void OpenFiveEarningTween()
    {
        Update();
    }

    /// <summary>
    /// Puts a dragon or box of the level into the first free cell, else shows Tip_NoCell.
    /// </summary>
    private void CreateItem(int level, bool isBox)
    {
        // The first free cell in listCellItem order, the lowest CellIndex, receives the new item.
        List<CellItem> list = GetNullCellItem();
        if (list.Count == 0)
        {
            TipsView.ShowTips(GameConfigSelf.Tip_NoCell);
            return;
        }
        // A new copy of the MergeItem prefab, parented without keeping its world position and then
        // centred in the cell.
        MergeItem item = Instantiate(ResourceManager.Load<MergeItem>(GameConfigSelf.ResourcesPath_UIItem + "MergeItem"));
        item.name = "MergeItem";
        item.transform.SetParent(list[0].transform, false);
        item.transform.localPosition = Vector3.zero;
        item.Init(ModuleManager.GetMergeItemModule().GetDataByLevel(level), isBox);
    }

    private void OnCreateMergeItem(object value)
    {
        // The payload is object[] { CreateItemType, level }: index 0 chooses box or dragon, index
        // 1 the level.
        object[] args = (object[])value;
        CreateItem((int)args[1], (CreateItemType)args[0] == CreateItemType.Box);
    }

    /// <summary>
    /// The dragon runs while a runway slot is free; else it stays back in its cell.
    /// </summary>
    private void OnRunwayAddItem(object value)
    {
        MergeItem item = (MergeItem)value;
        // Slots are tried lowest first and only below runwayCount; when every one is taken nothing
        // changes.
        for (int i = 0; i < runwayCount && i < listRunway.Count; i++)
        {
            if (listRunItem[i] == null)
            {
                listRunItem[i] = item;
                item.SetRun(true);
                // The slot's icon shows the dragon's cell sprite while it runs.
                GameObject icon = listRunway[i].Find("picIcon").gameObject;
                icon.SetActive(true);
                icon.GetComponent<UISprite>().spriteName = item.mergeItemData.Data.cellIconName;
                RefreshScendGold();
                return;
            }
        }
    }

    /// <summary>
    /// Calls a running dragon back to its cell.
    /// </summary>
    public void RunwayBack(MergeItem item)
    {
        // An item not found on any slot is ignored; otherwise its slot is freed, its icon hidden,
        // the dragon made draggable again and the earnings recomputed.
        int i = listRunItem.IndexOf(item);
        if (i < 0)
            return;
        listRunItem[i] = null;
        listRunway[i].Find("picIcon").gameObject.SetActive(false);
        item.SetRun(false);
        RefreshScendGold();
    }

    /// <summary>
    /// ScendGold is the sum of the running dragons' earnings.
    /// </summary>
    private void RefreshScendGold()
    {
        // Summed afresh on each call rather than adjusted, so adding and removing cannot drift.
        // Example: running dragons earning 5 and 12 give ScendGold 17.
        double gold = 0;
        foreach (MergeItem item in listRunItem)
        {
            if (item != null)
                gold += item.mergeItemData.Data.earningValue;
        }
        SingletonSelf<PlayerInfo>.GetSingleton().ScendGold = gold;
    }

    private void OnDeleteMergeItem(object value)
    {
        // Removes the item's object, then tries to place any queued golden eggs.
        Destroy(((MergeItem)value).gameObject);
        OpenGoldenDragonTween();
    }

    private void OnDragItemStart(object value)
    {
        objDelete.SetActive(true);
    }

    private void OnDragItemEnd(object value)
    {
        objDelete.SetActive(false);
    }

    /// <summary>
    /// A merge that first makes a dragon above UnLockMaxItemLevel raises it and Level, grants the
    /// level's rewards and opens LevelUpView.
    /// </summary>
    private void OnItemMerge(object value)
    {
        MergeItem item = (MergeItem)value;
        PlayerInfo player = SingletonSelf<PlayerInfo>.GetSingleton();
        int level = item.mergeItemData.Data.level;
        // Only a level above the saved highest counts. Example: with UnLockMaxItemLevel 5, a merge
        // producing level 6 sets both it and Level to 6 and pays row 6's diamonds and gold; a
        // second level-6 merge changes neither.
        if (level > player.UnLockMaxItemLevel)
        {
            player.UnLockMaxItemLevel = level;
            player.Level = level;
            Player_Item playerItem = player.GetDataByLevel(level);
            // Going through the Diamonds and Gold setters saves the values and raises their change
            // events, which update the labels.
            player.Diamonds += playerItem.rewardDiamond;
            player.Gold += playerItem.rewardGold;
            SingletonSelf<ViewManager>.GetSingleton().OpenView<LevelUpView>(ViewName.LevelUpView);
        }
        // Runs on every merge, whether or not a new level was reached.
        OpenGoldenDragonTween();
    }

    private void OnGoldTweenPlay(object value)
    {
        // Resetting first makes the tween replay from its start each time.
        goldIconTween.ResetToBeginning();
        goldIconTween.PlayForward();
    }

    private void OnShowQuestsNewIcon(object value)
    {
        // The payload is a bool: true shows the new marker on the quests button, false hides it.
        objQuestsNew.SetActive((bool)value);
    }

    private void OnGoldChange(object value)
    {
        // The payload is object[] { old, new, duration }, as the PlayerInfo.Gold setter sends it;
        // the label animates from old to new.
        object[] args = (object[])value;
        GameManager.Instance.OnGoldLabelAni(lblGold, (double)args[0], (double)args[1], (double)args[2]);
    }

    private void OnDiamondsChange(object value)
    {
        // The payload is the new diamond count from the PlayerInfo.Diamonds setter.
        lblDiamonds.text = value.ToString();
    }

    void OnBtnStatsClick()
    {
        // The stats button toggles the panel from its current active state.
        if (statsView.gameObject.activeSelf)
            statsView.OnClose();
        else
            statsView.OnOpen();
    }

    public override string GetViewName()
    {
        return "MainView";
    }
}
