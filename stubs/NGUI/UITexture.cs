// Stand-in for NGUI's UITexture (the UI toolkit is not available here): a widget showing a whole
// texture. The texture is only kept; nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
