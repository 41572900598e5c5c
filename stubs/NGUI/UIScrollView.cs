// Stand-in for NGUI's UIScrollView (the UI toolkit is not available here): a scrolled list. The
// host scrolls it through UICamera.Scroll; its panel is the UIPanel on the same object.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    /// <summary>Back to the top: no clip offset, and each UIWrapContent under it at its first row.</summary>
    public void ResetPosition()
    {
        UIPanel p = panel;
        if (p != null)
            p.clipOffset = new Vector2(0f, 0f);
        foreach (UIWrapContent wrap in UIWrapContent.FindUnder(transform, false))
            wrap.ResetRows();
    }
}
