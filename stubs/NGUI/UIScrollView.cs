// Stands in for NGUI 3's UIScrollView: scrolls the content of its panel by moving the panel and
// shifting its clip offset the other way. Nobody drags here, so it only moves when asked.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
    }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;

    [System.NonSerialized]
    public OnDragNotification onDragStarted;
    [System.NonSerialized]
    public OnDragNotification onDragFinished;
    [System.NonSerialized]
    public OnDragNotification onStoppedMoving;
    [System.NonSerialized]
    public Vector3 currentMomentum = Vector3.zero;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
    }

    /// <summary>
    /// The bounds of the content (the widgets under the scroll view) in the panel's space.
    /// </summary>
    public Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform, false); }
    }

    /// <summary>
    /// Scrolls to the start: the content's top left corner at the view's top left.
    /// </summary>
    public void ResetPosition()
    {
        SetDragAmount(0f, 0f, false);
    }

    /// <summary>
    /// Scrolls so that the view sits at x (0 left, 1 right) and y (0 top, 1 bottom) of the content.
    /// With updateScrollbars false the panel moves too, so the content keeps its place on screen.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        Bounds b = bounds;
        if (p == null || (b.size.x == 0f && b.size.y == 0f))
        {
            return;
        }
        Vector2 view = p.GetViewSize();
        Vector2 offset = p.clipOffset;
        float nx = canMoveHorizontally ? Mathf.Lerp(b.min.x + view.x * 0.5f, b.max.x - view.x * 0.5f, x) : offset.x;
        float ny = canMoveVertically ? Mathf.Lerp(b.max.y - view.y * 0.5f, b.min.y + view.y * 0.5f, y) : offset.y;
        if (!updateScrollbars)
        {
            Vector3 pos = transform.localPosition;
            transform.localPosition = new Vector3(pos.x + offset.x - nx, pos.y + offset.y - ny, pos.z);
        }
        p.clipOffset = new Vector2(nx, ny);
    }

    /// <summary>
    /// Pulls the content back inside the view on the allowed axes: at once, or by a SpringPanel.
    /// True when it had to move.
    /// </summary>
    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        UIPanel p = panel;
        Bounds b = bounds;
        Vector3 constraint = p.CalculateConstrainOffset(b.min, b.max);
        float dx = horizontal ? constraint.x : 0f;
        float dy = vertical ? constraint.y : 0f;
        if (dx * dx + dy * dy <= 0.1f)
        {
            return false;
        }
        Vector3 pos = transform.localPosition;
        Vector3 target = new Vector3(pos.x + dx, pos.y + dy, pos.z);
        if (instant)
        {
            transform.localPosition = target;
            Vector2 offset = p.clipOffset;
            p.clipOffset = new Vector2(offset.x - dx, offset.y - dy);
        }
        else
        {
            SpringPanel.Begin(p.gameObject, target, 13f);
        }
        return true;
    }
}
