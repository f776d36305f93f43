/*
 * Shared title state. LocalTitleDic groups every defined title ID from 1 to the configured title
 * count by title type, and it is built once. HaveTitleList maps owned title IDs to their value,
 * state and time from a server open-title message, and it is rebuilt from each message.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoNetWorkMessage;

public class UTitleData: SingleInstance.SingleInstance<UTitleData>
{
	private bool b_init = false;
	public Dictionary<int,List<int>> LocalTitleDic;
	public Dictionary<int,title_info> HaveTitleList;
	public int NewHaveTitleID;
	public UTitleData()
	{
		LocalTitleDic = new Dictionary<int, List<int>> ();
		HaveTitleList = new Dictionary<int, title_info> ();
	}
	public void InitLocalTitle()
	{
		if (b_init)
			return;
		LocalTitleDic.Clear ();
		for (int x=1; x<=Helpers.globalVariable.m_title_count; ++x) {
			TitleDef tTitle = SingleInstance.SingleInstance<TitleDefManager>.instance.GetDataByID(x);
			if (tTitle != null) {
				// For example, titles 1 and 3 of type 2 give the entry 2 → [1, 3], in ascending ID
				// order.
				if (!LocalTitleDic.ContainsKey (tTitle.m_type)) {
					List<int> temList = new List<int>();
					temList.Add (tTitle.m_id);
					LocalTitleDic.Add (tTitle.m_type, temList);
				} else {
					LocalTitleDic [tTitle.m_type].Add (tTitle.m_id);
				}
			}
		}
		b_init = true;
	}
	
	public  void InitHaveTitleByMsg(gs2c_open_title msg)
	{
		// Old entries are dropped, so the list reflects only the latest message. Dictionary.Add
		// throws if the same id appears twice.
		HaveTitleList.Clear ();
		for(int x=0;x<msg.title_list.Count;++x)
		{
			title_infos tInfo = msg.title_list[x];
			HaveTitleList.Add(tInfo.id,new title_info(tInfo.value,tInfo.state,tInfo.time));
		}
	}
}

public class title_info
{
	public int value;
	public int state;
	public long time;
	public title_info(int _value,int _state,long _time)
	{
		value = _value;
		state = _state;
		time = _time;
	}
}
