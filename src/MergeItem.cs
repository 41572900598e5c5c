using UnityEngine;

/// <summary>
/// 格子里的一条龙或一个龙蛋
/// </summary>
public class MergeItem : MonoBehaviour
{
    public MergeItemData mergeItemData;
    public ItemDragDrop dragItem;

    public CellItem GetCellItem
    {
        get { return null; }
    }

    public bool IsBox
    {
        get { return false; }
    }

    public void PlayMergeTween()
    {
    }

    public void OnMerge()
    {
    }

    public void PlayMergeSuccessTween()
    {
    }
}
