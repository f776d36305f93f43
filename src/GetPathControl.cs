using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Content of the UIGetPath panel: the item's name and one row for each GetpathDef row of
/// UIGetPath.m_itemId, rebuilt whenever the panel is shown.
/// </summary>
public class GetPathControl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private List<GetPathItem> m_items;

    private void OnEnable()
    {
        Refresh();
    }

    private void Refresh()
    {
        List<GetpathDef> datas = new List<GetpathDef>();
        foreach (GetpathDef def in SingleInstance.SingleInstance<GetpathDefManager>.instance.data.Values)
        {
            if (def.m_itemId == UIGetPath.m_itemId)
            {
                datas.Add(def);
            }
        }

        ItemDef item = SingleInstance.SingleInstance<ItemDefManager>.instance.GetDataByID(UIGetPath.m_itemId);
        m_title.text = item != null ? item.m_name : string.Empty;

        // The first row is the template; with no rows it is hidden.
        Helpers.Constitute<GetPathItem>(ref m_items, datas.Count, false);
        for (int i = 0; i < m_items.Count; i++)
        {
            if (i < datas.Count)
            {
                m_items[i].gameObject.SetActive(true);
                m_items[i].Init(datas[i]);
            }
            else
            {
                m_items[i].gameObject.SetActive(false);
            }
        }
        m_grid.repositionNow = true;
    }

    public void CloseOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGetPath>(PanelShowStyle.Nomal);
    }
}
