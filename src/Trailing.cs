/*
 * Keeps this trail on its target's x and y at z = -1 every frame; SetRendererColor tints the
 * trail's first material from a hex color string.
 */
using UnityEngine;

public class Trailing : MonoBehaviour
{
    public Transform target;

    public void SetRendererColor(string color)
    {
        var colorRenderer = transform.GetComponent<TrailRenderer>();
        var newColor = ViewTools.HexToColor(color);
        colorRenderer.materials[0].SetColor("_TintColor", newColor);
    }

    private void Update()
    {
        if (target != null)
        {
            transform.position = new Vector3(target.position.x, target.position.y, -1);
        }
    }
}
