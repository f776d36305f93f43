/*
 * Fills a scrolling list of copy-map buttons from a list of CopyMap entries, then selects one row
 * and scrolls to it. The first entry goes to the template node m_node, and each later entry i goes
 * to m_createNode[i - 1]. After CreateNode(list.Count) that array must therefore hold at least
 * Count - 1 nodes. Entries above the server level limit are hidden. An entry whose localized name
 * equals the previous one is also hidden, and the node before it gets haveDiff set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoNetWorkMessage;
using UnityEngine;

/// <summary>
/// 副本列表
/// </summary>
public class CopyList:UINodeList<UISeleteButton>
{
    [SerializeField]
    private UIGrid m_grid;

    /// <summary>
    /// The row index is 1-based: row 1 selects m_node, and row k selects m_createNode[k - 2].
    /// </summary>
    public int m_rowIndex;      //记录行
	/// <summary>
	/// 刷新
	/// </summary>
	public void Ref(List<CopyMap> list,int rowindex = 1)
    {
        m_rowIndex = rowindex;
        if (list == null)
        { 
            // A null list only hides the template node; the created nodes keep whatever state they
            // already had.
            m_node.gameObject.SetActive(false); 
            return;
        }
        CreateNode(list.Count);

        int i = 0;
        string str = string.Empty;
        foreach (var item in list)
        {
            if(i==0)
            {
                m_node.SetInfo(item);

                if (m_rowIndex - 1 == 0)
                { 
                    m_node.OnSelete();
                }

                if (item.m_info.m_enterLevel > SingleInstance<Helpers>.instance.curServerLvLimit)
                {
                    m_node.gameObject.SetActive(false);
                }
                else
                {
                    m_node.gameObject.SetActive(true);
                }
            }
            else
            { 
                m_createNode[i-1].SetInfo(item);
                // Example: rowindex 3 matches at i = 2 and selects m_createNode[1].
                if (m_rowIndex - 1 == i)
                {
                    m_createNode[i - 1].OnSelete();
                }

                if (Helpers.Language(item.m_info.m_name).Equals(str))
                {
                    m_createNode[i - 1].gameObject.SetActive(false);

                    if(i == 1)
                    {
                        m_node.haveDiff = true; 
                    }
                    else
                    {
                        // haveDiff goes on the node just before this one, which in a run of three
                        // equal names is itself hidden.
                        m_createNode[i - 2].haveDiff = true;
                    }
                }
                else
                {
                    m_createNode[i - 1].gameObject.SetActive(true);

                    if (item.m_info.m_enterLevel > SingleInstance<Helpers>.instance.curServerLvLimit)
                    {
                        m_createNode[i - 1].gameObject.SetActive(false);
                    }
                    else
                    {
                        m_createNode[i - 1].gameObject.SetActive(true);
                    }
                }

                
            }
            str = Helpers.Language(item.m_info.m_name);
            i++;
        }
       // The grid is laid out before scrolling so that SetDragPos works on the final positions;
       // row 1 just resets the view.
       m_grid.Reposition();
       if(m_rowIndex > 1)
       {
           SetDragPos(m_rowIndex);
       }
       else
       {
           m_view.ResetPosition(); 
       }
    }
}
