using UnityEngine;

/// <summary>
/// 主界面的一个格子
/// </summary>
public class CellItem : MonoBehaviour
{
    public int CellIndex;

    public MergeItem GetItem
    {
        get { return null; }
    }

    public bool IsHaveMergeItem()
    {
        return GetItem != null;
    }

    public void RemoveItem()
    {
    }
}
