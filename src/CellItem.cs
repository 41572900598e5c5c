using UnityEngine;

/// <summary>
/// 主界面的一个格子
/// </summary>
public class CellItem : MonoBehaviour
{
    public int CellIndex;
    private bool isLock;

    public MergeItem GetItem
    {
        get { return GetComponentInChildren<MergeItem>(true); }
    }

    /// <summary>
    /// A locked cell takes no item.
    /// </summary>
    public bool IsLock
    {
        get { return isLock; }
    }

    public bool IsHaveMergeItem()
    {
        return GetItem != null;
    }

    public void SetLock(bool value)
    {
        isLock = value;
        transform.Find("picLock").gameObject.SetActive(value);
        GetComponent<BoxCollider>().enabled = !value;
    }

    /// <summary>
    /// Destroys the item this cell holds.
    /// </summary>
    public void RemoveItem()
    {
        MergeItem item = GetItem;
        if (item != null)
            Destroy(item.gameObject);
    }
}
