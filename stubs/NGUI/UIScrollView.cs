// Stand-in for NGUI's UIScrollView: a scrolled list. The host scrolls it through UICamera.Scroll;
// its panel is the UIPanel on the same object.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }
}
