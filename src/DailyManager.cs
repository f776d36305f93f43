/*
 * Singleton holding daily goal progress and liveness reward boxes. The constructor builds one
 * entry per row of the daily goal and liveness award tables. Entries start with zero counts and
 * unclaimed boxes. Server messages then overwrite counts or mark boxes by id, and ids missing from
 * the tables are ignored.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using System.Collections.Generic;
using UnityCommon;

public class DailyManager : SingleInstance<DailyManager> {
    public Dictionary<int, LivenessInfoData> m_livenessList;

    public Dictionary<int, DailyInfoData> m_dic;

	public int m_maxLiveness;
    public int m_livenessNow;
	public int m_livenessAward;

	public DailyManager()
	{
		InitLiveNess();
        InitData();
	}

	private void InitLiveNess()
	{
		m_livenessList = new Dictionary<int, LivenessInfoData>();
		foreach (var def in Liveness_awardDefManager.instance.data)
		{
			LivenessInfoData data = new LivenessInfoData();
            data.m_def = def.Value;
			data.m_bDone = false;
			// Keeps the largest threshold seen; for example, thresholds 20, 60 and 100 give 100.
			// The box layout and the slider divide by this value.
			m_maxLiveness = def.Value.m_liveness <= m_maxLiveness ? m_maxLiveness : def.Value.m_liveness;
			m_livenessList.Add(def.Key, data);
		}
	}

	private void InitData()
	{
        m_dic = new Dictionary<int, DailyInfoData>();
        foreach (var def in Daily_goalDefManager.instance.data)
        {
            DailyInfoData data = new DailyInfoData();
            data.m_def = def.Value;
            data.m_doneCount = 0;
            m_dic.Add(def.Key, data);
        }
    }

	public void InitNetMsg(gs2c_all_daily_goal_info msgs)
	{
		foreach (daily_goal_info info in msgs.goal_infos)
		{
			if (m_dic.ContainsKey(info.goal_id))
			{
                m_dic[info.goal_id].m_doneCount = info.done_cnt;
			}
		}
	}

	public void InitNetMsg(gs2c_daily_goal_info_update msg)
	{
		if (m_dic.ContainsKey(msg.goal_info.goal_id))
		{
            m_dic[msg.goal_info.goal_id].m_doneCount = msg.goal_info.done_cnt;
		}
	}
	/// <summary>
	/// The reply marks the liveness box whatever its ret_code; the goals keep their counts.
	/// </summary>
	public void InitNetMsg(ProtoNetWorkMessage.gs2c_get_liveness_award msg)
	{
		if (m_livenessList.ContainsKey(msg.liveness_id))
		{
            m_livenessList[msg.liveness_id].m_bDone = true;
		}
	}
}
