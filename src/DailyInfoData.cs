/*
 * Holds a daily goal's progress; done once the count reaches the goal.
 */
using UnityEngine;

public class DailyInfoData
{
    public Daily_goalDef m_def;
	public int m_doneCount;

	public bool IsDone()
	{
		return m_doneCount >= m_def.m_goal_cnt;
	}
}
