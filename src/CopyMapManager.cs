/*
 * Builds per-dungeon state from the Copy_infoDef table and server cooldown records, and parses the
 * boss and reward lists for the map being entered. Init must run before Ref, Get, GetList or
 * VipLevelUp, because it creates m_dic and m_typeDic. Init and Ref copy enter, remain and bought
 * counts from player_copy_cd_info records onto the CopyMap objects. InitCurCopyMap fills the
 * public boss and reward arrays and raises CopyMap_RefreshNumber.
 */
using System.Collections.Generic;
using ProtoNetWorkMessage;
using UnityEngine;

public class CopyMapManager : SingleInstance.SingleInstance<CopyMapManager>
{
	/// <summary>
	/// Keyed by Copy_infoDef id; holds only type-1 rows whose map type is not 7.
	/// </summary>
	private Dictionary<int, CopyMap> m_dic;

	/// <summary>
	/// Holds the same CopyMap objects as m_dic, grouped by map type, so an update made through
	/// either dictionary shows in both.
	/// </summary>
	private Dictionary<int, List<CopyMap>> m_typeDic;

	public string m_copyMapName = string.Empty;

	public int[] m_Number;

	public int[] m_monsterID;

	public int[] m_NumberNow;

	public int[] m_rewardType;

	public int[] m_rewardNumber;

	public IList<player_copy_cd_info> m_infos;

	private int m_infoId;

	public Dictionary<int, CopyMap> dic => m_dic;

	public int infoId
	{
		get
		{
			return m_infoId;
		}
		set
		{
			m_infoId = value;
		}
	}

	public CopyMapManager()
	{
		m_dic = new Dictionary<int, CopyMap>();
	}

	/// <summary>
	/// Every row whose m_mapID matches overwrites the arrays, so with several matches the last one
	/// wins. With no match the arrays keep their earlier values, but the refresh event still fires.
	/// </summary>
	public void InitCurCopyMap(int mapID)
	{
		List<Copy_infoDef> list = new List<Copy_infoDef>(SingleInstance.SingleInstance<Copy_infoDefManager>.instance.data.Values);
		foreach (Copy_infoDef item in list)
		{
			if (item.m_mapID != mapID)
			{
				continue;
			}
			string m_boss_id = item.m_boss_id;
			// An empty boss field leaves the boss arrays empty.
			char c = ';';
			string[] array = (m_boss_id == string.Empty) ? new string[0] : m_boss_id.Split(c);
			m_Number = new int[array.Length];
			m_monsterID = new int[array.Length];
			m_NumberNow = new int[array.Length];
			c = ',';
			// Boss entries are "monsterId,count", and num advances only on a valid pair, so bad
			// entries leave zeros at the end. For example, "1001,2;1002,1" gives m_monsterID
			// {1001,1002} and m_Number {2,1}, with m_NumberNow starting at {0,0}.
			int num = 0;
			foreach (string text in array)
			{
				string[] array2 = text.Split(c);
				if (array2.Length == 2)
				{
					m_monsterID[num] = int.Parse(array2[0]);
					m_Number[num] = int.Parse(array2[1]);
					num++;
				}
			}
			m_boss_id = item.m_lucky_items;
			c = ';';
			array = (m_boss_id == string.Empty) ? new string[0] : m_boss_id.Split(c);
			m_rewardType = new int[array.Length];
			m_rewardNumber = new int[array.Length];
			c = ',';
			// Reward entries need three comma parts, and only the first two are kept. num advances
			// for every entry, so a malformed entry leaves a zero pair at its own position.
			num = 0;
			foreach (string text2 in array)
			{
				string[] array3 = text2.Split(c);
				if (array3.Length == 3)
				{
					m_rewardType[num] = int.Parse(array3[0]);
					m_rewardNumber[num] = int.Parse(array3[1]);
				}
				num++;
			}
			m_copyMapName = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(item.m_name);
		}
		SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_RefreshNumber);
	}

	public void Init(IList<player_copy_cd_info> infos)
	{
		m_infos = infos;
		m_dic = new Dictionary<int, CopyMap>();
		m_typeDic = new Dictionary<int, List<CopyMap>>();
		List<Copy_infoDef> list = new List<Copy_infoDef>(SingleInstance.SingleInstance<Copy_infoDefManager>.instance.data.Values);
		int num = Helpers.playerData.m_vipLevel;
		num = ((num > 0) ? num : 0);
		foreach (Copy_infoDef item in list)
		{
			if (item.m_type != 1)
			{
				continue;
			}
			// Map type 7 rows are skipped.
			if (item.m_mapType == 7)
			{
				continue;
			}
			// m_dic.Add throws on a repeated id, so ids must be unique among the kept rows.
			CopyMap copyMap = new CopyMap(item.m_id, item.m_free_cd, item.m_vip_BuyCount);
			m_dic.Add(item.m_id, copyMap);
			if (!m_typeDic.ContainsKey(item.m_mapType))
			{
				m_typeDic.Add(item.m_mapType, new List<CopyMap>());
			}
			m_typeDic[item.m_mapType].Add(copyMap);
		}
		foreach (player_copy_cd_info info2 in infos)
		{
			CopyMap value;
			// A record for a type-3 copy is matched by cooldown id, so it updates every type-3
			// CopyMap whose m_cdID equals the record's copy_id. Other records update the map with
			// that id, and unknown ids are ignored.
			if (SingleInstance.SingleInstance<Copy_infoDefManager>.instance.data.ContainsKey(info2.copy_id) && SingleInstance.SingleInstance<Copy_infoDefManager>.instance.data[info2.copy_id].m_mapType == 3)
			{
				List<CopyMap> list2 = GetList(3);
				foreach (CopyMap item2 in list2)
				{
					if (item2.m_cdID == info2.copy_id && m_dic.TryGetValue(item2.m_info.m_id, out value))
					{
						value.m_enterCount = info2.enter_cnt;
						value.m_remainCount = info2.remain_cnt;
						value.m_buyCount = info2.bought_cd_cnt;
					}
				}
			}
			else if (m_dic.TryGetValue(info2.copy_id, out value))
			{
				value.m_enterCount = info2.enter_cnt;
				value.m_remainCount = info2.remain_cnt;
				value.m_buyCount = info2.bought_cd_cnt;
			}
		}
	}

	public void VipLevelUp(int vipLevel)
	{
		foreach (KeyValuePair<int, CopyMap> item in m_dic)
		{
			item.Value.m_canBuyCount = item.Value.GetVipData();
		}
	}

	/// <summary>
	/// Applies one server record, using the same matching as Init.
	/// </summary>
	public void Ref(player_copy_cd_info info)
	{
		CopyMap value;
		if (SingleInstance.SingleInstance<Copy_infoDefManager>.instance.data.ContainsKey(info.copy_id) && SingleInstance.SingleInstance<Copy_infoDefManager>.instance.data[info.copy_id].m_mapType == 3)
		{
			List<CopyMap> list = GetList(3);
			foreach (CopyMap item in list)
			{
				if (item.m_cdID == info.copy_id && m_dic.TryGetValue(item.m_info.m_id, out value))
				{
					value.m_enterCount = info.enter_cnt;
					value.m_remainCount = info.remain_cnt;
					value.m_buyCount = info.bought_cd_cnt;
				}
			}
		}
		else if (m_dic.TryGetValue(info.copy_id, out value))
		{
			value.m_enterCount = info.enter_cnt;
			value.m_remainCount = info.remain_cnt;
			value.m_buyCount = info.bought_cd_cnt;
		}
	}

	public CopyMap Get(int id)
	{
		if (m_dic.TryGetValue(id, out var value))
		{
			return value;
		}
		return null;
	}

	/// <summary>
	/// Unknown types fall back to the type-1 list.
	/// </summary>
	public List<CopyMap> GetList(short type)
	{
		if (m_typeDic.ContainsKey(type))
		{
			return m_typeDic[type];
		}
		return m_typeDic[1];
	}
}
