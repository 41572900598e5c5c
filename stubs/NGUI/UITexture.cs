// Stand-in for NGUI's UITexture: a widget showing a whole texture. The texture is only kept;
// nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
