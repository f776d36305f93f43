// Stands in for NGUI 3's UITable: lays its active children out by their widgets' sizes, in the
// order of their names.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    public int columns = 0;
    public Vector2 padding = Vector2.zero;
    /// <summary>
    /// Set to lay the children out on the next LateUpdate.
    /// </summary>
    public bool repositionNow = false;

    private void Start()
    {
        Reposition();
    }

    private void LateUpdate()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>
    /// Places the active children, sorted by name, left to right and top to bottom, each taking
    /// the size of the widgets under it plus padding; a row holds `columns` children (0: one row).
    /// </summary>
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> children = NGUITools.GetActiveChildrenByName(transform);
        float x = 0f;
        float y = 0f;
        float rowHeight = 0f;
        int column = 0;
        for (int i = 0; i < children.Count; i++)
        {
            Transform child = children[i];
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child);
            child.localPosition = new Vector3(x + padding.x - b.min.x, y - padding.y - b.max.y, child.localPosition.z);
            x += b.size.x + padding.x * 2f;
            rowHeight = Mathf.Max(rowHeight, b.size.y + padding.y * 2f);
            if (columns > 0 && ++column >= columns)
            {
                column = 0;
                x = 0f;
                y -= rowHeight;
                rowHeight = 0f;
            }
        }
    }
}
