// Stands in for NGUI 3's NGUIMath: the bounds of the widgets under a transform.
using UnityEngine;

public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans, false);
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive)
    {
        return CalculateRelativeWidgetBounds(trans, trans, considerInactive);
    }

    /// <summary>
    /// The box around the rectangles of the widgets under content (itself included), in the local
    /// space of relativeTo (an ancestor of content or content itself); empty at the origin when
    /// there is no widget.
    /// </summary>
    internal static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>(considerInactive);
        bool any = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        foreach (UIWidget w in widgets)
        {
            if (!considerInactive && !w.enabled)
            {
                continue;
            }
            float left, bottom, right, top;
            w.GetLocalRect(out left, out bottom, out right, out top);
            Vector3[] corners =
            {
                new Vector3(left, bottom, 0f),
                new Vector3(left, top, 0f),
                new Vector3(right, bottom, 0f),
                new Vector3(right, top, 0f),
            };
            foreach (Vector3 corner in corners)
            {
                Vector3 p = ToAncestor(relativeTo, w.transform, corner);
                if (!any)
                {
                    min = p;
                    max = p;
                    any = true;
                }
                else
                {
                    min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                    max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
                }
            }
        }
        if (!any)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }

    internal static float Clamp01(float value)
    {
        return value < 0f ? 0f : (value > 1f ? 1f : value);
    }

    /// <summary>
    /// A point of t's local space taken up to the local space of its ancestor.
    /// </summary>
    private static Vector3 ToAncestor(Transform ancestor, Transform t, Vector3 p)
    {
        while (t != null && t != ancestor)
        {
            p = t.localRotation * Vector3.Scale(p, t.localScale) + t.localPosition;
            t = t.parent;
        }
        return p;
    }
}
