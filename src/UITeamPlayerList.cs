/*
 * Node list that shows TeamMemberInfo entries, or an "empty" text when there are none. The
 * template node m_node holds the first entry and m_createNode[i − 1] holds entry i, so
 * CreateNode(n) must provide n − 1 extra nodes. For example, 3 entries map to m_node,
 * m_createNode[0] and m_createNode[1].
 */
using System.Collections.Generic;
using UnityEngine;

public class UITeamPlayerList : UINodeList<UITeamPlayerNode>
{
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private GameObject m_text;

    public void Ref(List<TeamMemberInfo> list)
    {
        m_text.SetActive(false);
        // Unlike UINearTeamList there is no return here, so a null list is treated as an empty one.
        if (list == null || list.Count == 0)
        {
            m_node.gameObject.SetActive(false);
            list = list ?? new List<TeamMemberInfo>();
            m_text.SetActive(true);
        }
        CreateNode(list.Count);
        
        int i = 0;
        foreach (var item in list)
        {
            if (i == 0)
            {
                m_node.SetInfo(item);
            }
            else
            {
                m_createNode[i - 1].SetInfo(item);
            }
            i += 1;
        }
        // After the nodes are filled, the grid is re-laid out and the scroll view reset so the
        // list starts at the top.
        m_grid.repositionNow = true;
        m_view.ResetPosition();
    }
}
