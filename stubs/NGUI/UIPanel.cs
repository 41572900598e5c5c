// Stand-in for NGUI's UIPanel: a group of widgets drawn at one depth, clipped to a view. The values
// are only kept; viewSize is set in the prefab (`UIPanel.viewSize=600,600`) and is what GetViewSize
// returns.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public Vector2 clipOffset;
    public Vector2 viewSize;

    public Vector2 GetViewSize()
    {
        return viewSize;
    }
}
