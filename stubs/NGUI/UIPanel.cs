// Stands in for NGUI 3's UIPanel: a view over its children. It keeps depth, sorting order and the
// clip offset, and does the view arithmetic callers read back; it clips nothing, so its view is
// the screen, and nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int sortingOrder = 0;

    [SerializeField]
    private int m_depth = 0;
    [SerializeField]
    private Vector2 m_clipOffset = Vector2.zero;

    public int depth
    {
        get { return m_depth; }
        set { m_depth = value; }
    }

    /// <summary>
    /// How far the view is scrolled from the panel's origin.
    /// </summary>
    public Vector2 clipOffset
    {
        get { return m_clipOffset; }
        set { m_clipOffset = value; }
    }

    public float height
    {
        get { return GetViewSize().y; }
    }

    /// <summary>
    /// The size of the view: the screen's.
    /// </summary>
    public Vector2 GetViewSize()
    {
        return new Vector2(Screen.width, Screen.height);
    }

    /// <summary>
    /// The move that brings the rectangle min..max inside the view (centred on the clip offset),
    /// or, when the rectangle is larger than the view, that makes it cover the view.
    /// </summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector2 size = GetViewSize();
        float x = Constrain(min.x, max.x, m_clipOffset.x - size.x * 0.5f, m_clipOffset.x + size.x * 0.5f);
        float y = Constrain(min.y, max.y, m_clipOffset.y - size.y * 0.5f, m_clipOffset.y + size.y * 0.5f);
        return new Vector3(x, y, 0f);
    }

    private static float Constrain(float min, float max, float areaMin, float areaMax)
    {
        if (max - min > areaMax - areaMin)
        {
            if (min > areaMin)
            {
                return areaMin - min;
            }
            if (max < areaMax)
            {
                return areaMax - max;
            }
            return 0f;
        }
        if (min < areaMin)
        {
            return areaMin - min;
        }
        if (max > areaMax)
        {
            return areaMax - max;
        }
        return 0f;
    }
}
