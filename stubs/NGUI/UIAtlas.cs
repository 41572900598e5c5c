// Stand-in for NGUI's UIAtlas: a sprite sheet. Here it is only a named object, so that
// Resources.Load<UIAtlas> can return one for a placeholder file.
public class UIAtlas : UnityEngine.Object
{
}
