/*
 * Hands each exchange entry to a node: CreateNode is asked for list.Count nodes, entry 0 goes to
 * m_node and each entry i after it goes to m_createNode[i - 1].
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class RedeemList : UINodeList<ExchangeItemNode>
{
    public void SetList(List<ExchangeData> list)
    {
        this.CreateNode(list.Count);
        int count = list.Count;

        for (int i = 0; i < count; i++)
        {
            if (i == 0)
                m_node.SetData(list[i]);
            else
            {
                ExchangeItemNode node = m_createNode[i - 1];
                node.SetData(list[i]);
            }
        }
    }
}
