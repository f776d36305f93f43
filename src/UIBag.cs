/*
 * Shows the vault in pages of 40 slots, with one BagItem per slot, page tabs and a count label.
 * The slot key for item i on page p is (p - 1) * 40 + i, and a horizontal drag on the box or on
 * any item turns the page. Init goes back to page 1 and refills the slots. BagRefresh updates one
 * slot or the whole page when the vault changes. The two button callbacks either send the
 * c2gs_treasurehunthouse_to_bag request or switch back to the hunt panel.
 */
using System;
using UnityEngine;
using SingleInstance;
using System.Collections.Generic;
using ProtoNetWorkMessage;

/// <summary>
/// 宝库
/// </summary>
public class UIBag : MonoBehaviour
{
    [SerializeField]
    private UILabel m_page;
    [SerializeField]
    private UILabel m_count;
    [SerializeField]
    private GameObject m_box;
    [SerializeField]
    private GameObject m_table;
    [SerializeField]
    private BagItem[] m_items;
    [SerializeField]
    private UIToggle[] m_tabs;

    /// <summary>
    /// 最多页数
    /// </summary>
    public int maxPages
    { get { return 6; } }
    private int m_curPage = 1;

    [SerializeField]
    private float m_dragValue;
    private bool m_drag;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.TresueHunt_BagShow, Init);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.TresueHunt_BagRef, BagRefresh);
        // Passing true also collects BagItems on inactive children; the number of slots per page
        // is however many m_table holds.
        m_items = m_table.GetComponentsInChildren<BagItem>(true);
    }

    private void Start()
    {
        Init();
        UIEventListener.Get(m_box).onDragStart = OnDragStart;
        UIEventListener.Get(m_box).onDrag = OnDrag;
        UIEventListener.Get(m_box).onDragEnd = OnDragEnd;

        for (int i = 0; i < m_items.Length; i++)
        {
            UIEventListener.Get(m_items[i].gameObject).onDragStart = OnDragStart;
            UIEventListener.Get(m_items[i].gameObject).onDrag = OnDrag;
            UIEventListener.Get(m_items[i].gameObject).onDragEnd = OnDragEnd;
        }
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.TresueHunt_BagShow, Init);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.TresueHunt_BagRef, BagRefresh);
    }

    public void Init(bool b)
    {
        gameObject.SetActive(b);
        if (b)
        {
            Init();
        }
    }

    private void Init()
    {
        m_curPage = 1;
        Ref();
    }

    

    private void Ref()
    {
        Dictionary<int, PropData> dic = SingleInstance.SingleInstance<TreasureHuntManager>.instance.TreasureBag;

        int point = 0;
        for (int i = 0; i < m_items.Length; i++)
        {
            // For example, page 2 with i = 5 gives slot 45; slots without a vault entry are
            // cleared with Set(null).
            point = (m_curPage - 1) * 40 + i;
            if (dic.ContainsKey(point))
                m_items[i].Set(dic[point]);
            else
                m_items[i].Set(null);
        }
        // The first value is the number of filled slots in the whole vault, not just on this page.
        m_count.text = string.Format(Helpers.Language(904059), dic.Count,240);
        SetTableAndShow();
    }

    private void SetTableAndShow()
    {
        UIWidget widget = null;
        for (int i = 0; i < m_tabs.Length; i++)
        {
            widget = m_tabs[i].activeSprite;
            if (widget != null)
            {
                widget.alpha = 0f;
            }
        }
        // Only the current page's tab sprite is shown, so m_tabs needs an entry for every page up
        // to maxPages.
        widget = m_tabs[m_curPage - 1].activeSprite;
        if (widget != null)
        {
            widget.alpha = 1f;
        }
    }

    private void OnDragStart(GameObject go)
    {
        if (!m_drag)
        {
            m_drag = true;
            // The drag total starts again at zero with each new drag.
            m_dragValue = 0f;
        }
    }

    private void OnDrag(GameObject go, Vector2 delta)
    {
        if (m_drag)
        {
            m_dragValue += delta.x;
        }
    }

    private void OnDragEnd(GameObject go)
    {
        m_drag = false;
        // A right drag of more than 180 in total goes back a page, and a left drag of more than
        // 180 goes forward. Page 1 and maxPages are the limits, and a shorter drag only ends the
        // drag.
        if (m_dragValue > 180f)
        {
            if (m_curPage > 1)
            {
                m_curPage--;
                Ref();
            }
        }
        else if (m_dragValue < -180f)
        {
            if (m_curPage < maxPages)
            {
                m_curPage++;
                Ref();
            }
        }
    }

    private void BagRefresh(int point)
    {
        if (gameObject.activeInHierarchy)
        {
            // A point of -1 or less refreshes the whole page. Otherwise only a slot on the current
            // page is redrawn; for example, page 2 and point 45 redraw item 5. While the panel is
            // hidden, changes are skipped, and Init refills it when it is shown.
            if (point > -1)
            {
                if (point >= (m_curPage - 1) * 40 && point < m_curPage * 40)
                {
                    Dictionary<int, PropData> dic = SingleInstance.SingleInstance<TreasureHuntManager>.instance.TreasureBag;
                    int index = point - (m_curPage - 1) * 40;
                    // A slot taken out of the vault is cleared here, because its key no longer
                    // exists.
                    if (m_items.Length > index)
                    {
                        m_items[index].Set(dic.ContainsKey(point) ? dic[point] : null);
                    }
                }
            }
            else
            {
                Ref();
            }
        }
    }

    public void OneKeyPickCallBack()
    {
        c2gs_treasurehunthouse_to_bag pkg = new c2gs_treasurehunthouse_to_bag();
        pkg.type = 1;
        pkg.index = 0;
        SingleInstance.SingleInstance<MapServer>.instance.Send(pkg, GameCode.cmd_c2gs_treasurehunthouse_to_bag);
    }

    public void CloseBagToHunting()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<Treasure_UIType>(UIEventEnum.TreasueHunt_Show, Treasure_UIType.Treasure);
    }
}
