// Stands in for NGUI 3's UIDragDropItem: the base of items that are dragged and dropped; the
// project's items override its steps. A drag start (OnDragStart) starts dragging the item, or a clone
// of it with cloneOnDrag, which becomes the touch's dragged object; drags (OnDrag) move it; the drag end
// (OnDragEnd) releases it on UICamera.hoveredObject.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    public bool cloneOnDrag = false;

    [System.NonSerialized]
    private bool m_dragging;

    /// <summary>
    /// The item's transform.
    /// </summary>
    protected Transform mTrans
    {
        get { return transform; }
    }

    private void OnDragStart()
    {
        if (enabled && !m_dragging)
        {
            StartDragging();
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (m_dragging)
        {
            OnDragDropMove(delta);
        }
    }

    private void OnDragEnd()
    {
        if (m_dragging)
        {
            m_dragging = false;
            OnDragDropRelease(UICamera.hoveredObject);
        }
    }

    protected virtual void StartDragging()
    {
        UIDragDropItem item = this;
        if (cloneOnDrag)
        {
            GameObject clone = (GameObject)Object.Instantiate(gameObject);
            clone.transform.parent = transform.parent;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            item = clone.GetComponent<UIDragDropItem>();
        }
        if (UICamera.currentTouch == null)
        {
            UICamera.currentTouch = new UICamera.MouseOrTouch();
        }
        UICamera.currentTouch.dragged = item.gameObject;
        item.m_dragging = true;
        item.OnDragDropStart();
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
