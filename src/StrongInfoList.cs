/*
 * Fills the entry list for the type stored in StrongInfoManager.m_seleteIndex, first dropping
 * entries that their activity or first-pay condition hides.
 */
using System.Collections.Generic;
using UnityEngine;

public class StrongInfoList : UINodeList<StrongInfoNode> {

    public void Ref()
    {
        // The list is copied so that the removals below leave the manager's stored list intact.
        List<MakeStrongDef> list = new List<MakeStrongDef>(StrongInfoManager.instance.GetStrongInfoList(StrongInfoManager.instance.m_seleteIndex));

        // Walking backwards stops RemoveAt from shifting entries that have not yet been visited.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].m_activitytype == 1)
            {
                int id = 0;
                // Type 1 entries hold an activity id in m_command; they are removed only when the
                // id parses, the activity exists and isShow is false.
                if (int.TryParse(list[i].m_command, out id))
                {
                    ActivityDataBase activity = ActivityManager.instance.GetActivity(id);
                    if (activity != null)
                    {
                        if (activity.isShow == false)
                        {
                            list.RemoveAt(i);
                        }
                    }
                }
            }
            else if (list[i].m_activitytype == 2)
            {
                if (VIPHelper.instance.FirstpayPrizeData == null 
                    || (VIPHelper.instance.FirstpayPrizeData.id == 2 && VIPHelper.instance.FirstpayPrizeData.prizeState == FistPayPrizeState_Type.Yet))
                {
                    list.RemoveAt(i);
                }
            }
        }
        CreateNode(list.Count);
        int index = 0;
        foreach (var item in list)
        {
            // Entry 0 goes to m_node and entry k to m_createNode[k - 1]; for example, three
            // entries fill m_node, m_createNode[0] and m_createNode[1].
            if (index == 0)
            {
                m_node.Set(item);
            }
            else
            {
                m_createNode[index - 1].Set(item);
            }
            index++;
        }
    }
}
