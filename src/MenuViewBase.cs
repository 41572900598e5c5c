using UnityEngine;

/// <summary>
///  菜单界面基类
/// </summary> 
public abstract class MenuViewBase : MonoBehaviour
{
    /// <summary>
    /// Unity creates MonoBehaviours itself, so put setup in Awake, not here.
    /// </summary>
    protected MenuViewBase()
    {
    }
}
