/*
 * Fills a list of UIMallNode entries from MallData: item 0 goes to m_node and item i to
 * m_createNode[i - 1], e.g. three items use m_node, m_createNode[0] and m_createNode[1].
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGoldNode : UINodeList<UIMallNode>
{
    public UIGoldNode()
    {
    }


    #region 设置数据

    public void SetList(List<MallData> list)
    {
        CreateNode(list.Count);
        var count = list.Count;
        for (var i = 0; i < count; i++)
        {
            if (i == 0)
            {
                m_node.SetMallData(list[i]);
            }
            else
            {
                var node = m_createNode[i - 1];

                node.SetMallData(list[i]);
            }
        }
    }
    #endregion
}
