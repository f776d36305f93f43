/*
 * Target panel for a team tower run. Open records the start time, loads the current wave's
 * progress, starts auto fight and closes UIEndlessPurgatory. Each frame redraws the remaining
 * time, and PurgatoryTeamProgressUpdate events refresh the layer text and the wave reward slots.
 */
using SingleInstance;
using UnityEngine;

public class TeamPurgatory : TargetBase
{
	[SerializeField]
	private UILabel m_timeLabel;

	[SerializeField]
	private UILabel m_timeText;

	[SerializeField]
	private UILabel m_layerLabel;

	[SerializeField]
	private UILabel m_layerText;

	[SerializeField]
	private UIGrid m_grid;

	[SerializeField]
	private Prop[] m_prop;

	private CurrentPurgatoryData m_data;

	private long m_time;

	/// <summary>
	/// Default only; OnStart replaces it with the global team time limit.
	/// </summary>
	private long MaxTime = 1200L;

	public string getTime
	{
		get
		{
			// Seconds left of MaxTime since Open, clamped at zero, then split into hours, minutes
			// and seconds; 3725 gives 1, 2 and 5.
			long num = MaxTime - (Helpers.serverTime - m_time);
			num = ((num <= 0) ? 0 : num);
			long num2 = num % 60;
			long num3 = num / 60;
			return string.Format(Helpers.Language(360006), num3 / 60, num3 % 60, num2);
		}
	}

	public override void OnStart()
	{
		base.OnStart();
		SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.PurgatoryTeamProgressUpdate, PurgatoryProgressUpdate);
		m_timeLabel.text = Helpers.Language(360005);
		m_layerText.gameObject.SetActive(false);
		MaxTime = Helpers.globalVariable.m_kilo_tower_team_max_time;
	}

	private void OnDestroy()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.PurgatoryTeamProgressUpdate, PurgatoryProgressUpdate);
	}

	public override void Open()
	{
		base.Open();
		m_time = Helpers.serverTime;
		m_data = SingleInstance<CurrentPurgatoryData>.instance;
		PurgatoryProgressUpdate(SingleInstance<EndlessPurgatoryManager>.instance.wave);
		SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(true, 15f);
		SingleInstance<UIManager>.instance.CloseUI<UIEndlessPurgatory>(PanelShowStyle.Nomal);
	}

	private void Update()
	{
		if (m_data != null)
		{
			m_timeText.text = getTime;
		}
	}

	private void PurgatoryProgressUpdate(int index)
	{
		if (m_data == null)
		{
			return;
		}
		m_timeText.text = getTime;
		// Places the time value just right of its label, using the label's width.
		m_timeText.transform.localPosition = m_timeLabel.transform.localPosition + (float)m_timeLabel.localSize.x * Vector3.right;
		m_layerLabel.text = string.Format(Helpers.Language(360007), index, SingleInstance<EndlessPurgatoryManager>.instance.teamLayers);
		System.Collections.Generic.List<PropData> teamWaveProp = SingleInstance<EndlessPurgatoryManager>.instance.teamWaveProp;
		for (int i = 0; i < m_prop.Length; i++)
		{
			// Slots beyond the wave's prop list are reset.
			if (i < teamWaveProp.Count)
			{
				m_prop[i].Set(teamWaveProp[i]);
				// For the two listed ids with numbers over 10000, the number shown is number /
				// 10000, passed through localized format 360010.
				if (teamWaveProp[i].number > 10000)
				{
					switch (teamWaveProp[i].id)
					{
					case 80000004:
					case 80000005:
						m_prop[i].SetNumber(string.Format(Helpers.Language(360010), teamWaveProp[i].number / 10000));
						break;
					}
				}
			}
			else
			{
				m_prop[i].Reset();
			}
		}
		m_grid.repositionNow = true;
	}
}
