using UnityEngine;

/// <summary>
/// 格子里的一条龙或一个龙蛋
/// </summary>
public class MergeItem : MonoBehaviour
{
    private const string BoxIconName = "UI_Icon_Box";

    public MergeItemData mergeItemData;
    public ItemDragDrop dragItem;
    private bool isBox;
    private UISprite picIcon;

    void Awake()
    {
        dragItem = GetComponent<ItemDragDrop>();
        picIcon = transform.Find("picIcon").GetComponent<UISprite>();
    }

    /// <summary>
    /// The cell holding this item.
    /// </summary>
    public CellItem GetCellItem
    {
        get { return transform.parent == null ? null : transform.parent.GetComponent<CellItem>(); }
    }

    public bool IsBox
    {
        get { return isBox; }
    }

    public void Init(MergeItemData data, bool box)
    {
        mergeItemData = data;
        isBox = box;
        RefreshIcon();
    }

    /// <summary>
    /// A dragon on the runway stays in its cell grey and cannot be dragged until called back.
    /// </summary>
    public void SetRun(bool isRun)
    {
        dragItem.enabled = !isRun;
        RefreshIcon();
    }

    private void RefreshIcon()
    {
        if (isBox)
            picIcon.spriteName = BoxIconName;
        else
            picIcon.spriteName = dragItem.enabled ? mergeItemData.Data.cellIconName : mergeItemData.Data.grayIconName;
    }

    public void PlayMergeTween()
    {
        UITweener tween = GetComponent<UITweener>();
        tween.ResetToBeginning();
        tween.PlayForward();
    }

    /// <summary>
    /// Raises the dragon one level.
    /// </summary>
    public void OnMerge()
    {
        mergeItemData = ModuleManager.GetMergeItemModule().GetDataByLevel(mergeItemData.Data.level + 1);
        RefreshIcon();
    }

    public void PlayMergeSuccessTween()
    {
        PlayMergeTween();
    }

    /// <summary>
    /// A box opens into its dragon; a running dragon is called back from the runway.
    /// </summary>
    void OnClick()
    {
        if (isBox)
        {
            isBox = false;
            RefreshIcon();
            PlayMergeSuccessTween();
        }
        else if (!dragItem.enabled)
        {
            SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>(ViewName.MainView).RunwayBack(this);
        }
    }
}
