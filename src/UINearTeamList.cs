using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The template m_node shows the first entry and the created nodes show the rest, so entry i goes
/// to m_createNode[i - 1].
/// </summary>
public class UINearTeamList : UINodeList<UITeamNode>
{
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private GameObject m_text;

    public void Ref(List<TeamData> list)
    {
        m_text.SetActive(false);
        // With no teams, the created nodes are released, the template is hidden and the "empty"
        // text shown before the early return.
        if (list == null || list.Count == 0)
        {
            CreateNode(1);
            m_node.gameObject.SetActive(false);
            m_text.SetActive(true);
            return;
        }
        CreateNode(list.Count);

        int i = 0;
        foreach (var item in list)
        {
            if (i == 0)
            {
                m_node.SetData(item);
            }
            else
            {
                m_createNode[i - 1].SetData(item);
            }
            i += 1;
        }

        m_grid.repositionNow = true;
        m_view.ResetPosition();
    }
}
