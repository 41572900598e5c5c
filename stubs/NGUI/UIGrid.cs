// Stand-in for NGUI's UIGrid: lays its active children out in sibling order, on Start and on
// Reposition, in one column at (0, -i * cellHeight).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;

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
            child.localPosition = new Vector3(0f, -n * cellHeight, child.localPosition.z);
            n++;
        }
    }
}
