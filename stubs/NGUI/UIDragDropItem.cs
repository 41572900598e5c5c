// Stand-in for NGUI's UIDragDropItem: an object the player drags. The host drags it onto a surface
// through UICamera.Drag: start, one move by the distance to the surface, release on the surface.
// Subclasses override the three steps.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    protected virtual void OnDragDropStart()
    {
    }

    /// <summary>Follows the pointer: moves the object by delta.</summary>
    protected virtual void OnDragDropMove(Vector2 delta)
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(p.x + delta.x, p.y + delta.y, p.z);
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
    }

    /// <summary>
    /// One whole drag onto surface, as UICamera.Drag does it. The pointer only hits an active object
    /// whose collider (if it has one) is enabled, checked on release; where it hits nothing the item
    /// is released over no surface (null), and false is returned.
    /// </summary>
    internal bool DragOnto(GameObject surface)
    {
        OnDragDropStart();
        Vector3 from = transform.position;
        Vector3 to = surface.transform.position;
        OnDragDropMove(new Vector2(to.x - from.x, to.y - from.y));
        Collider collider = surface.GetComponent<Collider>();
        bool hit = surface.activeInHierarchy && (collider == null || collider.enabled);
        OnDragDropRelease(hit ? surface : null);
        return hit;
    }
}
