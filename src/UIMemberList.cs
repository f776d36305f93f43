/*
 * Fills member rows: CreateNode gets list.Count, the first entry goes to the template m_node, and
 * entry i goes to m_createNode[i-1].
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMemberList : UINodeList<UIMemberNode> {
    public void Ref(List<GuildMemberInfo> list)
    {
        CreateNode(list.Count);
        int i = 0;
        foreach(GuildMemberInfo info in list)
        {
            if(i==0)
            {
                m_node.SetNode(info);
            }
            else
            {
                m_createNode[i-1].SetNode(info);
            }
            i++;
        }
    }
}
