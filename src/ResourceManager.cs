/*
 * Loads an asset by its path inside Unity's Resources folders.
 */
using UnityEngine;

/// <summary>
/// 资源加载
/// </summary>
public class ResourceManager
{
    public static T Load<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }
}
