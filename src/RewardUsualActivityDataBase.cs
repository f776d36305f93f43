/*
 * Base for ordinary reward activities: they use the RewardUsual panel, store the times given to
 * WillOpen and open at once, and sort prizes by state and then by index.
 */
using System;

/// <summary>
/// 普通领取的活动，点击或领取第一个，如全部领取完。
/// </summary>
public class RewardUsualActivityDataBase : RewardActivityDataBase {
	int m_startTime;
	int m_endTime;
	protected bool m_tips;

	protected RewardUsualActivityDataBase(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.RewardUsual;
	}

	public int startTime { get { return m_startTime; } set { m_startTime = value; } }
	public int endTime { get { return m_endTime; } set { m_endTime = value; } }
	public bool tips { get { return m_tips; } }
	
	public override void WillOpen(int startTime, int endTime) {
		base.WillOpen(startTime, endTime);

		m_startTime = startTime;
		m_endTime = endTime;

		// Open runs after the times are stored, so subclass Open overrides can read them.
		Open();
	}

	public override void Sort() {
		m_prize.Sort(RewardActivityDataBase.Comparison);
	}
}
