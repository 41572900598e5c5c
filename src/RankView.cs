/*
 * Shows up to the first 100 entries of the rank module's list in an NGUI wrap-content scroll view,
 * with the player's own row pinned in a separate item. InitView copies the entries, sizes the row
 * pool from the panel height and builds it. OnOpen checks the network and, only when connected,
 * sets the wrap range and shows the list. As rows are recycled while scrolling, OnInitializeItem
 * maps each wrap position back to an entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class RankView : ViewBase
{
    private GameObject groupNoNetWork;
    private GameObject groupRank;
    private UIScrollView scrollView;
    private Grid grid;
    private UIButton btnClose;
    private UIWrapContent wrapContent;
    private int maxIndex;
    private int minIndex;
    private int gridCell = 3;
    private int itemHeight = 90;
    private int initCount;
    private List<RankData> listShowData = new List<RankData>();
    private List<RankItem> listItem = new List<RankItem>();
    private RankItem myRank;

    protected override void InitView()
    {
        base.InitView();
        groupNoNetWork = transform.Find("GroupNoNetWork").gameObject;
        groupRank = transform.Find("GroupRank").gameObject;
        scrollView = transform.Find("GroupRank/Scroll View").GetComponent<UIScrollView>();
        btnClose = transform.Find("GroupButton/btnClose").GetComponent<UIButton>();
        wrapContent = transform.Find("GroupRank/Scroll View/Grid").GetComponent<UIWrapContent>();
        myRank = transform.Find("GroupRank/GroupMyRank/RankItem").GetComponent<RankItem>();
        // Copies at most 100 entries; minIndex and maxIndex then span the copied range, with
        // maxIndex at -1 for an empty list.
        for (int i = 0; i < ModuleManager.GetRankModule().listData.Count; i++)
        {
            if (i >= 100)
                break;
            listShowData.Add(ModuleManager.GetRankModule().listData[i]);
        }
        minIndex = 0;
        maxIndex = listShowData.Count - 1;
        int interval = itemHeight + gridCell;
        // Enough rows to fill the viewport plus two spares for wrapping: a 600-high panel gives
        // 600 / 93 = 6, so 8 rows.
        initCount = (int)(scrollView.GetComponent<UIPanel>().GetViewSize().y / interval) + 2;
        // Must run before RefreshList, which compares every shown entry with PlayerInfo's
        // RankData.
        SingletonSelf<PlayerInfo>.GetSingleton().InitMyRankData();
        RefreshList();
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
        wrapContent.onInitializeItem += OnInitializeItem;
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
        wrapContent.onInitializeItem -= OnInitializeItem;
    }

    public override void OnOpen()
    {
        base.OnOpen();
        SDKManager.LogEvent("ranking", string.Empty);
        bool isConnect = GameManager.Instance.CheckNetWork();
        groupNoNetWork.SetActive(!isConnect);
        if (isConnect)
        {
            InitVerticalLoop();
        }

        groupRank.SetActive(isConnect);
        myRank.RefreshItem(SingletonSelf<PlayerInfo>.GetSingleton().RankData);
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    private void OnBtnCloseClick()
    {
        OnClose();
    }

    private void RefreshList()
    {
        for (int i = 0; i < listShowData.Count; i++)
        {
            // The shown entry with the player's rank index is replaced by PlayerInfo's own
            // RankData object.
            if (listShowData[i].Data.RankIndex == SingletonSelf<PlayerInfo>.GetSingleton().RankData.Data.RankIndex)
                listShowData[i] = SingletonSelf<PlayerInfo>.GetSingleton().RankData;
        }
        for (int i = 0; i < initCount; i++)
        {
            // Creates rows only beyond the existing pool and up to the smaller of initCount and
            // the entry count, so a repeat call with the same data adds none.
            if (i >= listItem.Count && i < listShowData.Count)
            {
                RankItem item = GameObject.Instantiate(ResourceManager.Load<RankItem>("Prefab/Game/UI/UIItem/RankItem"));
                item.transform.parent = wrapContent.transform;
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
                listItem.Add(item);
                item.RefreshItem(listShowData[i]);
            }
        }
    }

    private void InitVerticalLoop()
    {
        scrollView.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth + 1;
        int interval = itemHeight + gridCell;
        // Wrap indices run from 0 down to -maxIndex; with 100 entries the range is -99 to 0.
        wrapContent.minIndex = -maxIndex;
        wrapContent.maxIndex = 0;
        wrapContent.itemSize = interval;
    }

    //大滚动
    private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // realIndex is zero or negative in this range, so its absolute value is the entry index:
        // realIndex -5 shows entry 5, and anything past the list is left unchanged.
        int index = Mathf.Abs(realIndex);
        if (index > listShowData.Count - 1)
        {
            return;
        }

        RankItem sv = go.GetComponent<RankItem>();

        sv.RefreshItem(listShowData[index]);
    }

    public void ShowElementByIndex(int index)
    {
        // Rows are itemHeight + gridCell apart, the same spacing the wrap content uses.
        Vector2 pos = new Vector2(0f, -index * (itemHeight + gridCell));
        // Row 3 gives y = -3 * 93 = -279, which is applied to both the scroll view position and
        // the panel clip offset.
        scrollView.transform.localPosition = new Vector3(0f, pos.y, 0f);
        scrollView.panel.clipOffset = pos;
    }
}
