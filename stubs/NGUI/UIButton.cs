// Stand-in for NGUI's UIButton: a clickable button. The host clicks it through UICamera.Click,
// which runs onClick only while the object is active, the behaviour enabled and isEnabled true. The
// sprite names are shown on the UISprite of the same object: normalSprite while isEnabled,
// disabledSprite (when set) while not. Nothing is pressed and held here, so pressedSprite is
// ignored.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] private bool clickable = true;
    [SerializeField] private string normalName;
    [SerializeField] private string disabledName;

    public bool isEnabled
    {
        get { return clickable; }
        set { clickable = value; ShowState(); }
    }

    public string normalSprite
    {
        set { normalName = value; ShowState(); }
    }

    public string pressedSprite
    {
        set { }
    }

    public string disabledSprite
    {
        set { disabledName = value; ShowState(); }
    }

    private void ShowState()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite == null)
            return;
        // Until the game names it, the sprite the button was made with is its normal look.
        if (string.IsNullOrEmpty(normalName))
            normalName = sprite.spriteName;
        string shown = normalName;
        if (!clickable && !string.IsNullOrEmpty(disabledName))
            shown = disabledName;
        if (!string.IsNullOrEmpty(shown))
            sprite.spriteName = shown;
    }
}
