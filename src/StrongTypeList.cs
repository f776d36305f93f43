/*
 * Builds one tab per header group and clicks the tab at the 1-based m_rowIndex.
 */
using System.Collections.Generic;
using UnityEngine;

public class StrongTypeList : UINodeList<StrongTypeNode> {

    public int m_rowIndex = 0;

    public void Ref()
    {
        Dictionary<int, string> head = StrongInfoManager.instance.GetHead();
        CreateNode(head.Count);
        int index = 0;
        foreach (var item in head)
        {
            if (index == 0)
            {
                m_node.Set(item.Value, item.Key);
                // The tab at position p in the header dictionary is clicked when m_rowIndex - 1
                // equals p. For example, m_rowIndex 3 clicks m_createNode[1], and a row past the
                // header count clicks no tab.
                if (m_rowIndex - 1 == 0)
                {
                    m_node.Click();
                }
            }
            else
            {
                m_createNode[index - 1].Set(item.Value, item.Key);
                if (m_rowIndex - 1 == index)
                {
                    m_createNode[index - 1].Click();
                }
            }
            index++;
        }
        SetDragPos(m_rowIndex);
    }
}
