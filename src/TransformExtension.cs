/*
 * Adds a shorthand that reads a transform's local Y position.
 */
using UnityEngine;

/// <summary>
/// Transform 的扩展
/// </summary>
public static class TransformExtension
{
    public static float GetLocalPositionY(this Transform transform)
    {
        return transform.localPosition.y;
    }
}
