// Stands in for NGUI 3's UIGrid: lays its active children out in cells of cellWidth by
// cellHeight, in the order of their names.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>
    /// Set to lay the children out on the next Update.
    /// </summary>
    public bool repositionNow = false;

    private void Start()
    {
        Reposition();
    }

    private void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>
    /// Places the active children, sorted by name, in rows (or columns when vertical) of
    /// maxPerLine cells (0: one line), from the grid's origin rightwards and downwards.
    /// </summary>
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> children = NGUITools.GetActiveChildrenByName(transform);
        for (int i = 0; i < children.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int cell = maxPerLine > 0 ? i % maxPerLine : i;
            float x = arrangement == Arrangement.Horizontal ? cell : line;
            float y = arrangement == Arrangement.Horizontal ? line : cell;
            Transform child = children[i];
            child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, child.localPosition.z);
        }
    }
}
