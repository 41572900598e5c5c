// Stand-in for NGUI's UIGrid (the UI toolkit is not available here): lays its active children out
// in cells, in sibling order, on Start and on Reposition. With maxPerLine 0 they form one column at
// (0, -i * cellHeight); with maxPerLine > 0, rows of that many, cellWidth apart.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;

    private void Start()
    {
        if (enabled)
            Reposition();
    }

    public void Reposition()
    {
        int n = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf)
                continue;
            float x = 0f;
            int row = n;
            if (maxPerLine > 0)
            {
                x = (n % maxPerLine) * cellWidth;
                row = n / maxPerLine;
            }
            child.localPosition = new Vector3(x, -row * cellHeight, child.localPosition.z);
            n++;
        }
    }
}
