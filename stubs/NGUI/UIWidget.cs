// Stand-in for NGUI's UIWidget (the UI toolkit is not available here): the common part of every
// drawn element. Nothing is drawn; the values are only kept for the game and the host to read.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    /// <summary>Which point of the widget its position refers to.</summary>
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    public Color color = new Color(1f, 1f, 1f, 1f);
    public int width = 100;
    public int height = 100;
    public int depth;
    public Pivot pivot = Pivot.Center;

    /// <summary>The alpha part of color.</summary>
    public float alpha
    {
        get { return color.a; }
        set { color = new Color(color.r, color.g, color.b, value); }
    }
}
