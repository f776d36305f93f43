/*
 * Lays out one reward box per liveness entry along a bar. Index 0 uses m_node and index i uses
 * m_createNode[i - 1].
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class UIDailyBoxList : UINodeList<UIDailyBoxNode>
{

	public void Ref(int width)
	{
		Dictionary<int, LivenessInfoData> list = DailyManager.instance.m_livenessList;
		int count = list.Count;
		CreateNode(count);

		int i = 0;
        foreach (var a  in list)
		{
			// Each box sits at its threshold's share of the width: width 400, threshold 50 and
			// maximum 100 give x = 200.
			float liveness = a.Value.m_def.m_liveness * 1f / DailyManager.instance.m_maxLiveness;
			if (i == 0)
			{
				m_node.transform.localPosition = new Vector3(width * 1f * liveness, 0f);
				m_node.transform.localScale = new Vector3(0.8f, 0.8f);
				m_node.Ref(a.Value);
			}
			else
			{
				m_createNode[i - 1].transform.localPosition = new Vector3(width * 1f * liveness, 0f);
				m_createNode[i - 1].transform.localScale = new Vector3(0.8f, 0.8f);
				m_createNode[i - 1].Ref(a.Value);
			}
			i++;
		}
	}
	
}
