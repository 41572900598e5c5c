// Stand-in for NGUI's UIWrapContent: a few pooled rows that show a window of a long list. The
// window's first row starts at 0 and moves by whole rows when the host scrolls (UICamera.Scroll);
// it stays within 0..(rows in range - children). On Start and on each scroll, child i gets
// onInitializeItem(child, i, realIndex) with realIndex = -(first + i), only when minIndex <=
// realIndex <= maxIndex: the list runs downward with negative indices.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public int minIndex;
    public int maxIndex;
    public OnInitializeItem onInitializeItem;

    private int first;

    private void Start()
    {
        ShowRows();
    }

    /// <summary>Moves the window by rows (positive: down the list) and refreshes the children.</summary>
    internal void MoveRows(int rows)
    {
        first += rows;
        ShowRows();
    }

    private void ShowRows()
    {
        List<GameObject> children = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
            children.Add(transform.GetChild(i).gameObject);

        int rowsInRange = maxIndex - minIndex + 1;
        int last = Mathf.Max(0, rowsInRange - children.Count);
        first = Mathf.Clamp(first, 0, last);

        for (int i = 0; i < children.Count; i++)
        {
            int realIndex = -(first + i);
            if (realIndex < minIndex || realIndex > maxIndex)
                continue;
            if (onInitializeItem != null)
                onInitializeItem(children[i], i, realIndex);
        }
    }

    /// <summary>The active UIWrapContents on root and under it, depth first.</summary>
    internal static List<UIWrapContent> FindUnder(Transform root)
    {
        List<UIWrapContent> found = new List<UIWrapContent>();
        Collect(root, found);
        return found;
    }

    private static void Collect(Transform node, List<UIWrapContent> found)
    {
        if (!node.gameObject.activeInHierarchy)
            return;
        UIWrapContent wrap = node.GetComponent<UIWrapContent>();
        if (wrap != null)
            found.Add(wrap);
        for (int i = 0; i < node.childCount; i++)
            Collect(node.GetChild(i), found);
    }
}
