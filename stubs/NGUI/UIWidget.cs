// Stand-in for NGUI's UIWidget: the common part of every drawn element. Nothing is drawn; the
// values are only kept for the game and the host to read.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    /// <summary>Which point of the widget its position refers to.</summary>
    public enum Pivot
    {
        Center,
    }

    public Color color = new Color(1f, 1f, 1f, 1f);
    public int width = 100;
    public int height = 100;
    public Pivot pivot = Pivot.Center;
}
