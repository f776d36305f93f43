/*
 * Drives the seven-day-goal entry button. It shows itself only while the shared static m_data is
 * set, displays either an open label or a countdown to the start time, and lights a reminder when
 * any reward can be claimed. Activity-state events call ActivityNotice, while reward and shop
 * events call Reminder. Handlers are registered in Awake and removed only in OnDestroy, so they
 * keep arriving while the object is hidden and ActivityNotice can show it again. A task registered
 * with TimeTaskManager runs SevenDaysTargetDataManager.CheckAll while the activity is open.
 */
using System;
using System.Collections.Generic;
using SingleInstance;
using UnityEngine;

public class SevenDaysTarget : MonoBehaviour
{
	[SerializeField]
	private UITable m_grid;

	[SerializeField]
	private UIJumpLabel m_time;

	[SerializeField]
	private GameObject m_reminder;

	/// <summary>
	/// Static, so every instance shares it and code outside this class sets it; null hides the
	/// button.
	/// </summary>
	public static ActivityDataBase m_data;

	private TimeTask m_tt;

	private void Awake()
	{
		SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SevenDaysWillOpen, ActivityNotice);
		SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SevenDaysOpen, ActivityNotice);
		SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SevenDaysClose, ActivityNotice);
		SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.SevenDaysActiveReceiveReturn, Reminder);
		SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SevenDaysRewardReminder, Reminder);
		SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SevenDaysShopReminder, Reminder);
		// The callback reads m_data each time it runs, so it does nothing until the activity is
		// set and open.
		m_tt = SingleInstance<TimeTaskManager>.instance.AddTask(delegate
		{
			if (m_data != null && m_data.state == ActivityState_Type.Open)
			{
				SingleInstance<SevenDaysTargetDataManager>.instance.CheckAll();
			}
		}, float.MaxValue, 5f, null, null);
	}

	private void Start()
	{
		ActivityNotice();
	}

	private void OnDestroy()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SevenDaysWillOpen, ActivityNotice);
		SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SevenDaysOpen, ActivityNotice);
		SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SevenDaysClose, ActivityNotice);
		SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.SevenDaysActiveReceiveReturn, Reminder);
		SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SevenDaysRewardReminder, Reminder);
		SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SevenDaysShopReminder, Reminder);
		SingleInstance<TimeTaskManager>.instance.RemoveTask(m_tt);
	}

	private void ActivityNotice()
	{
		base.gameObject.SetActive(m_data != null);
		// Clearing bJump lets Update write the open text again on its next frame.
		m_time.bJump = false;
		m_grid.repositionNow = true;
		Reminder();
	}

	private void Update()
	{
		if (m_data != null)
		{
			switch (m_data.state)
			{
			case ActivityState_Type.Open:
				if (!m_time.bJump)
				{
					m_time.SetText(Helpers.Language(10066), true);
				}
				break;
			case ActivityState_Type.Close:
			{
				DailyActivityDataBase dailyActivityDataBase = m_data as DailyActivityDataBase;
				// Counts down to startTime; data that is not a DailyActivityDataBase counts as 0.
				// With 90 seconds left the format gets 1 and 30.
				int num = ((dailyActivityDataBase != null) ? (dailyActivityDataBase.startTime - (int)Helpers.serverTime) : 0);
				num = ((num <= 0) ? 0 : num);
				string text = string.Format(Helpers.Language(900238), num / 60, num % 60).Replace("/n", "\n");
				m_time.SetText(text, false);
				break;
			}
			}
		}
	}

	/// <summary>
	/// Overload matching the int-payload events; the payload is ignored.
	/// </summary>
	private void Reminder(int para)
	{
		Reminder();
	}

	private void Reminder()
	{
		// Checks stop at the first claimable item: active boxes first, then entries of unlocked
		// days only, then each shop's reminder.
		bool flag = false;
		foreach (SevenactiveBoxData activeDatum in SingleInstance<SevenDaysTargetDataManager>.instance.activeData)
		{
			if (activeDatum.prizeState == ActivityPrizeState_Type.Can)
			{
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			foreach (SevenDaysTargetData value in SingleInstance<SevenDaysTargetDataManager>.instance.data.Values)
			{
				if (!value.unlock)
				{
					continue;
				}
				foreach (List<SevenactiveData> value2 in value.dic.Values)
				{
					foreach (SevenactiveData item in value2)
					{
						if (item.prizeState == ActivityPrizeState_Type.Can)
						{
							flag = true;
							break;
						}
					}
					if (flag)
					{
						break;
					}
				}
				if (flag)
				{
					break;
				}
			}
		}
		if (!flag)
		{
			foreach (KeyValuePair<int, List<SevenactiveShopData>> shopDatum in SingleInstance<SevenDaysTargetDataManager>.instance.shopData)
			{
				flag = SingleInstance<SevenDaysTargetDataManager>.instance.GetShopReminder(shopDatum.Key);
				if (flag)
				{
					break;
				}
			}
		}
		// SetActive is called only when the visible state actually changes.
		if (m_reminder.activeSelf != flag)
		{
			m_reminder.SetActive(flag);
		}
	}

	public void ButtonOnClick()
	{
		// m_data must be set here. Outside the open state, a localized message is posted instead
		// of opening the panel.
		if (m_data.state == ActivityState_Type.Open)
		{
			SingleInstance<UIManager>.instance.OpenUI<UISevenDaysTarget>(PanelShowStyle.Nomal).SetCommand("open:!");
			return;
		}
		SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(900246));
	}
}
