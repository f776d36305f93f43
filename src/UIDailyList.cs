/*
 * Rebuilds the daily goal rows whenever Ref_DailyList is raised. Row 0 is m_node and row i is
 * m_createNode[i - 1].
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class UIDailyList : UINodeList<UIDailyNode>
{
    protected override void Awake()
    {
        base.Awake();
        UIEventManager.instance.AddEvent(UIEventEnum.Ref_DailyList, Ref);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        UIEventManager.instance.RemoveEvent(UIEventEnum.Ref_DailyList, Ref);
    }

    public void Ref()
	{
		Dictionary<int, DailyInfoData> list = DailyManager.instance.m_dic;
		int count = list.Count;
		CreateNode(count);

		// Both passes share i, so unfinished goals fill the top rows and finished ones follow. For
		// example, A done and B, C not gives rows B, C, A, and each pass keeps dictionary order.
		int i = 0;
        foreach (var a in list)
		{
			if (!a.Value.IsDone())
			{
				if (i == 0)
				{
					m_node.Set(a.Value);
				}
				else
				{
					m_createNode[i - 1].Set(a.Value);
				}
				i++;
			}
		}
        foreach (var a in list)
        {
            if (a.Value.IsDone())
            {
                if (i == 0)
                {
                    m_node.Set(a.Value);
                }
                else
                {
                    m_createNode[i - 1].Set(a.Value);
                }
                i++;
            }
        }
    }
}
