using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 沙城争霸
/// The three honour points of the sand-city map and the league holding each. The points are set
/// by GlobalVariableDef.m_shabakewaritem, "id,x,z;id,x,z;id,x,z" (the point's id, the one the
/// server names it by, and its map position), in display order. gs2c_shabake_info gives every
/// point's holder (infos: id, league_name), gs2c_update_shabake_info one point's new holder (id,
/// league_name).
/// </summary>
public class SandCityWarActivityData : DailyUsualActivityDataBase {
	private Dictionary<int, int> m_dic;
	private Vector3[] m_pos;
	private string[] m_leagueName;

	public SandCityWarActivityData(ActivityDef def) : base(def) {
		m_dic = new Dictionary<int, int>();
		List<Vector3> pos = new List<Vector3>();
		GlobalVariableDef global = Helpers.globalVariable;
		if (global != null && !string.IsNullOrEmpty(global.m_shabakewaritem)) {
			foreach (string strPoint in global.m_shabakewaritem.Split(new char[]{ ';' })) {
				string[] point = strPoint.Split(new char[]{ ',' });
				if (point.Length == 3 && !m_dic.ContainsKey(int.Parse(point[0]))) {
					m_dic.Add(int.Parse(point[0]), pos.Count);
					pos.Add(new Vector3(float.Parse(point[1]), 0f, float.Parse(point[2])));
				}
			}
		}
		m_pos = pos.ToArray();
		m_leagueName = new string[] { string.Empty, string.Empty, string.Empty };
	}

	/// <summary>
	/// Point id to its display index 0..2.
	/// </summary>
	public Dictionary<int, int> dic { get { return m_dic; } }
	public Vector3[] pos { get { return m_pos; } }
	public string league_name1 { get { return m_leagueName[0]; } }
	public string league_name2 { get { return m_leagueName[1]; } }
	public string league_name3 { get { return m_leagueName[2]; } }

	public void InitMsg(ProtoNetWorkMessage.gs2c_shabake_info msg) {
		for (int i = 0; i < m_leagueName.Length; ++i) {
			m_leagueName[i] = string.Empty;
		}
		for (int i = 0; i < msg.infos.Count; ++i) {
			SetLeague(msg.infos[i].id, msg.infos[i].league_name);
		}
	}

	public void UpdateMsg(ProtoNetWorkMessage.gs2c_update_shabake_info msg) {
		SetLeague(msg.id, msg.league_name);
	}

	private void SetLeague(int id, string leagueName) {
		if (m_dic.ContainsKey(id) && m_dic[id] < m_leagueName.Length) {
			m_leagueName[m_dic[id]] = leagueName;
		}
	}
}
