/*
 * Shows the lucky turntable depot as pages of 40 slots, up to 10 pages. Events from UIEventManager
 * drive it. A show event resets to page 1 and redraws every slot from
 * LuckyTurntableManager.instance.depot, which is keyed by absolute slot number. A refresh event
 * redraws either one slot or the whole page. Horizontal drags on the box or on any slot add up an
 * x offset, and releasing past 180 in either direction turns the page. The extract button sends a
 * one-click extract request to the map server.
 */
using SingleInstance;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 摇奖仓库
/// </summary>
public class Depot : MonoBehaviour
{
    [SerializeField]
    private UILabel m_page;
    [SerializeField]
    private UILabel m_count;
    [SerializeField]
    private UILabel m_extract;
    [SerializeField]
    private UILabel m_sortOut;
    [SerializeField]
    private GameObject m_box;
    [SerializeField]
    private GameObject m_table;
    [SerializeField]
    private float m_dragValue;
    /// <summary>
    /// Awake replaces the inspector value with the children of m_table, inactive ones included.
    /// Slot i on page p shows depot key (p - 1) * 40 + i.
    /// </summary>
    [SerializeField]
    private DepotItem[] m_items;
    // 拖动
    private bool m_drag = false;
    // 当前页
    private int m_currentPage = 1;
    /// <summary>
    /// 最大页数
    /// </summary>
    public int maxPages
    {
        // Fixed at 10. With 40 slots per page, this matches the capacity of 400 shown in Refresh.
        get { return 10; }
    }
    void Awake()
    {
        // Both handlers stay registered while the object exists, and OnDestroy removes them using
        // the same delegates.
        UIEventManager.instance.AddEvent(UIEventEnum.LuckyTurntableDepotShow, Init);
        UIEventManager.instance.AddEvent<int>(UIEventEnum.LuckyTurntableDepotRefresh, DepotRefresh);
        m_items = m_table.GetComponentsInChildren<DepotItem>(true);
    }
    void Start()
    {
        m_extract.text = Helpers.Language(904060);
        m_sortOut.text = Helpers.Language(904061);
        // 拖动
        UIEventListener.Get(m_box).onDragStart = OnDragStart;
        UIEventListener.Get(m_box).onDrag = OnDrag;
        UIEventListener.Get(m_box).onDragEnd = OnDragEnd;
        // Each slot also forwards its drags, so a swipe that starts on an item still counts toward
        // a page turn.
        for (int i = 0; i < m_items.Length; i++)
        {
            UIEventListener.Get(m_items[i].gameObject).onDragStart = OnDragStart;
            UIEventListener.Get(m_items[i].gameObject).onDrag = OnDrag;
            UIEventListener.Get(m_items[i].gameObject).onDragEnd = OnDragEnd;
        }
    }
    void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.LuckyTurntableDepotShow, Init);
        UIEventManager.instance.RemoveEvent<int>(UIEventEnum.LuckyTurntableDepotRefresh, DepotRefresh);
    }
    /// <summary>
    /// 拖动开始
    /// </summary>
    private void OnDragStart(GameObject go)
    {
        if (!m_drag)
        {
            m_drag = true;
            // The offset starts from zero for each gesture. The m_drag guard keeps a second start
            // during a drag from resetting it.
            m_dragValue = 0;
        }
    }
    /// <summary>
    /// 拖动
    /// </summary>
    private void OnDrag(GameObject go, Vector2 delta)
    {
        if (m_drag)
        {
            // Only the horizontal component is added, so vertical movement never turns the page.
            m_dragValue += delta.x;
        }
    }
    /// <summary>
    /// 拖动结束
    /// </summary>
    private void OnDragEnd(GameObject go) 
    {
        // The flag is cleared first, so any later deltas are ignored. A rightward total above 180
        // goes back a page, and one below -180 goes forward. For example, deltas of 100 and 90
        // give 190, so page 3 becomes page 2. Totals in between leave the page unchanged, and the
        // first and last pages are never passed.
        m_drag = false;
        // 判断方向
        if (m_dragValue > 180)
        {
            // 前一页
            if (m_currentPage > 1)
            {
                m_currentPage--;
                Refresh();
            }
        }
        else if(m_dragValue < -180)
        {
            // 后一页
            if (m_currentPage < maxPages)
            {
                m_currentPage++;
                Refresh();
            }

        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // Every show starts from page 1, whatever page was open before.
        m_currentPage = 1;
        Refresh();
    }
    /// <summary>
    /// 仓库格子刷新
    /// </summary>
    private void DepotRefresh(int point)
    {
        // Events that arrive while the depot is hidden are dropped. The next show calls Init and
        // redraws everything from the manager.
        if (this.gameObject.activeInHierarchy)
        {
            // A non-negative point updates one slot, and any negative value redraws the whole
            // page.
            if (point > -1)
            {
                // 当前页，才更新
                if (point >= (m_currentPage - 1) * 40 && point < m_currentPage * 40)
                {
                    Dictionary<int, PropData> depots = LuckyTurntableManager.instance.depot;
                    // Converts the absolute depot key to a slot on this page. For example, on page
                    // 2, point 45 maps to slot 5.
                    int index = point - (m_currentPage - 1) * 40;
                    if (m_items.Length > index && depots.ContainsKey(point))
                    {
                        m_items[index].Set(depots[point]);
                    }
                }
            }
            else
            {
                Refresh();
            }
        }
    }
    /// <summary>
    /// 刷新
    /// </summary>
    private void Refresh()
    {
        Dictionary<int, PropData> depots = LuckyTurntableManager.instance.depot;
        int temp = 0;
        for (int i = 0; i < m_items.Length; i++)
        {
            // Keys missing from the dictionary give Set(null), so pages beyond the stored items
            // show empty slots.
            temp = (m_currentPage - 1) * 40 + i;
            if (depots.ContainsKey(temp))
            {
                m_items[i].Set(depots[temp]);
            }
            else
            {
                m_items[i].Set(null);
            }
        }
        // The formats receive the current page and maxPages, then the depot item count and the
        // fixed capacity of 400.
        m_page.text = string.Format(Helpers.Language(904058), m_currentPage, maxPages);
        m_count.text = string.Format(Helpers.Language(904059), depots.Count, 400);
    }
    /// <summary>
    /// 提取
    /// </summary>
    public void ExtractOnClick()
    {
        // When Helpers.BagIsFull reports true for the depot's item count, only a message is shown
        // and no request is sent. The depot is not changed locally here either way.
        if(Helpers.BagIsFull(LuckyTurntableManager.instance.depot.Count))
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage , Helpers.Language(904065));
        }
        else
        {
            ProtoNetWorkMessage.c2gs_luturntablehouse_to_bag c2gs = new ProtoNetWorkMessage.c2gs_luturntablehouse_to_bag();
            // 一键提取
            c2gs.type = 1;
            // 为0
            c2gs.index = 0;
            MapServer.instance.Send(c2gs, ProtoNetWorkMessage.GameCode.cmd_c2gs_luturntablehouse_to_bag);
        }
    }
    /// <summary>
    /// 整理
    /// </summary>
    public void SortOutOnClick()
    {
    }
}
