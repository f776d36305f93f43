// Stands in for NGUI 3's UIDragDropItem: the base of items that are dragged and dropped; the
// project's items override its steps. Nobody drags here, so the steps only run when called.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    /// <summary>
    /// The item's transform.
    /// </summary>
    protected Transform mTrans
    {
        get { return transform; }
    }

    protected virtual void StartDragging()
    {
        OnDragDropStart();
    }

    protected virtual void OnDragDropStart()
    {
    }

    protected virtual void OnDragDropMove(Vector2 delta)
    {
        mTrans.localPosition += new Vector3(delta.x, delta.y, 0f);
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
    }
}
