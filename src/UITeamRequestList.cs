/*
 * Fills the join-request node list. It uses the same template-plus-created-nodes indexing as
 * UITeamPlayerList, treats null as empty, and shows no "empty" text and does no grid reposition.
 */
using System.Collections.Generic;

public class UITeamRequestList : UINodeList<UITeamJoinNode>
{
    public void Ref(List<RequestData> list)
    {
        if (list == null || list.Count == 0)
        {
            m_node.gameObject.SetActive(false);
            list = list ?? new List<RequestData>();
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
        m_view.ResetPosition();
    }
}
