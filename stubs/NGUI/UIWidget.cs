// Stands in for NGUI 3's UIWidget: the base of labels, sprites and textures. It keeps colour,
// depth, size and pivot; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField]
    protected Color m_color = Color.white;
    [SerializeField]
    protected Pivot m_pivot = Pivot.Center;
    [SerializeField]
    protected int m_width = 100;
    [SerializeField]
    protected int m_height = 100;
    [SerializeField]
    protected int m_depth = 0;

    public bool autoResizeBoxCollider = false;

    public Color color
    {
        get { return m_color; }
        set { m_color = value; }
    }

    public float alpha
    {
        get { return m_color.a; }
        set { m_color.a = value; }
    }

    public int depth
    {
        get { return m_depth; }
        set { m_depth = value; }
    }

    public Pivot pivot
    {
        get { return m_pivot; }
        set { m_pivot = value; }
    }

    public virtual int width
    {
        get { return m_width; }
        set { SetDimensions(value, m_height); }
    }

    public virtual int height
    {
        get { return m_height; }
        set { SetDimensions(m_width, value); }
    }

    public Vector2 localSize
    {
        get { return new Vector2(width, height); }
    }

    public void SetDimensions(int w, int h)
    {
        m_width = w;
        m_height = h;
        if (autoResizeBoxCollider)
        {
            BoxCollider box = GetComponent<BoxCollider>();
            if (box != null)
            {
                NGUITools.UpdateWidgetCollider(box, this);
            }
        }
    }

    public virtual void MakePixelPerfect()
    {
    }

    /// <summary>
    /// The point of the current touch (a local addition to NGUI); the screen position of
    /// UICamera.currentTouch, zero when no touch is under way.
    /// </summary>
    public Vector2 GetTouchPoint()
    {
        return UICamera.currentTouch != null ? UICamera.currentTouch.pos : Vector2.zero;
    }

    /// <summary>
    /// The widget's rectangle in its own local space: x from the left edge, y from the bottom,
    /// placed by the pivot.
    /// </summary>
    internal void GetLocalRect(out float left, out float bottom, out float right, out float top)
    {
        int p = (int)m_pivot;
        float px = (p % 3) * 0.5f;
        float py = 1f - (p / 3) * 0.5f;
        left = -px * width;
        right = left + width;
        bottom = -py * height;
        top = bottom + height;
    }
}
