/*
 * Lays out a queued list of transforms in a grid that grows toward one of four corners. The caller
 * queues transforms with Add, or lets Reposition collect active children, and then calls Sort to
 * position them. Sort clears the queue afterwards, so each layout needs the items queued again.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITableSort : MonoBehaviour {
    private enum Direction
    {
        ToLeftTop,
        ToRightTop,
        ToRightBottom,
        ToLeftBottom,
    };
    private enum WrapMode
    {
        Absolute,           //绝对模式
        Relative,           //相对模式       
    }

    [SerializeField] private WrapMode m_wrapMode;
    /// <summary>
    /// Items per row. A value of 0 or less puts every item in one row.
    /// </summary>
    [SerializeField] private int m_count;
    [SerializeField] Direction m_direction = Direction.ToRightBottom;//To define the direction
    /// <summary>
    /// In Absolute mode this is the cell size. In Relative mode x is the gap between widgets and y
    /// is still the row height.
    /// </summary>
    [SerializeField]
    [Tooltip("间距")] Vector2 m_padding = Vector2.zero;
    List<Transform>    m_list = new List<Transform>();  //Sort

	public void Add(Transform tf) { 
		this.m_list.Add(tf);
	}
	public void Sort() {
        // dir holds the sign of the growth on each axis. ToRightBottom gives (1, -1), which moves
        // right and down.
        Vector2 dir = Vector2.zero;

        switch (this.m_direction)
        {
            case Direction.ToLeftTop: 
                dir.x = -1; 
                dir.y = 1; 
                break;
            case Direction.ToRightTop:
                dir.x = 1;
                dir.y = 1;
                break;
            case Direction.ToRightBottom:
                dir.x = 1;
                dir.y = -1;
                break;
            case Direction.ToLeftBottom: 
                dir.x = -1;
                dir.y = -1;
                break;
        }

        int row = 0;
        if (this.m_wrapMode == WrapMode.Absolute)
        {
            for (int i = 0; i < this.m_list.Count; i++)
            {
                // The row increases each time i reaches the next multiple of m_count. With a count
                // of 3, items 0 to 2 are in row 0 and item 3 starts row 1.
                if (this.m_count > 0 && (row + 1) * this.m_count <= i)
                {
                    row++;
                }

                if (this.m_list[i] != null)
                {
                    // The column is i - row * m_count. With padding (100,50), ToRightBottom and a
                    // count of 3, item 4 is at row 1, column 1, position (100, -50).
                    this.m_list[i].localPosition = new Vector2(m_padding.x * (i - row * m_count) * dir.x, m_padding.y * row * dir.y);
                }
            }
        }
        else if (this.m_wrapMode == WrapMode.Relative)
        {
            for (int i = 0; i < this.m_list.Count; i++)
            {
                if (this.m_count > 0 && (row + 1) * this.m_count <= i)
                {
                    row++;
                }

                if (this.m_list[i] != null)
                {
                    // The first item of a row sits at x = 0. With no wrap count, only item 0 does.
                    if (i == row * m_count)
                    {
                        this.m_list[i].localPosition = new Vector2(0, m_padding.y * row * dir.y);
                    }
                    else
                    {
                        // The next item is placed after the previous one by their two half widths
                        // plus the gap. For example, widths 80 and 60 with a gap of 10 give an
                        // offset of 40 + 30 + 10 = 80.
                        Bounds b1 = NGUIMath.CalculateRelativeWidgetBounds(this.m_list[i - 1]);
                        Bounds b2 = NGUIMath.CalculateRelativeWidgetBounds(this.m_list[i]);
                        this.m_list[i].localPosition = new Vector2(this.m_list[i - 1].localPosition.x + (b1.extents.x + b2.extents.x + m_padding.x) * dir.x, m_padding.y * row * dir.y);
                    }
                }
            }
        }

    
        // The queue is emptied after layout, so a later Sort with nothing added does nothing.
        m_list.Clear();
	}

    /// <summary>
    /// 自定义排序
    /// </summary>
    /// <param name="comparison"></param>
    public void Sort(System.Comparison<Transform> comparison )
    {
        // The comparison orders the queued transforms before layout, so it decides their grid
        // order.
        m_list.Sort(comparison);
        Sort();
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        m_list.Clear();
    }

    [ContextMenu("Execute")]
    public virtual void Reposition()
    {
        // Only active children are queued, in hierarchy order. Inactive children keep their old
        // positions.
        for (int i = 0, imax = transform.childCount; i < imax; ++i)
        {
            if (transform.GetChild(i).gameObject.active)
            { 
                Add(transform.GetChild(i));
            }
           
        }

        Sort();
    }   
}
