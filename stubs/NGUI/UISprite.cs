// Stand-in for NGUI's UISprite: a widget showing one named sprite of an atlas. Only the names and
// the fill are kept; nothing is drawn.
public class UISprite : UIWidget
{
    public string spriteName;
    public UIAtlas atlas;
    /// <summary>The shown part, 0 to 1 (progress bars).</summary>
    public float fillAmount = 1f;
}
