/*
 * One day button of the seven-day target panel. Init labels and shows the button, then refreshes
 * its lock mark and reminder dot. After that, reward, shop and unlock events carrying a day number
 * refresh only the button whose data has that day, and only while it is active in the hierarchy.
 * Clicking broadcasts the button itself through UIEventManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;

public class SevenDaysButton : MonoBehaviour
{
	#region Define & Structs
	#endregion

	#region Public Vars
	public SevenDaysTargetData data { get { return m_data; } }
	#endregion

	#region Private Vars
	[SerializeField]
	private SpriteArray m_spriteArray;
	[SerializeField]
	private UIButton m_button;
	[SerializeField]
	private UILabel m_label;
	[SerializeField]
	private GameObject m_unlock;
	[SerializeField]
	private Color m_normalOutlineColor;
	[SerializeField]
	private Color m_normalTopColor;
	[SerializeField]
	private Color m_normalBottomColor;
	[SerializeField]
	private Color m_disabledOutlineColor;
	[SerializeField]
	private Color m_disabledTopColor;
	[SerializeField]
	private Color m_disabledBottomColor;
	[SerializeField]
	private GameObject m_reminder;
	private SevenDaysTargetData m_data;
	#endregion

	#region Built-in
	private void Awake()
	{
		// Reward and shop reminders share one handler because the dot combines both.
		SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SevenDaysRewardReminder, Reminder);
		SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SevenDaysShopReminder, Reminder);
		SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SevenDaysUnlock, Unlock);
	}

	private void OnDestroy()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SevenDaysRewardReminder, Reminder);
		SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SevenDaysShopReminder, Reminder);
		SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SevenDaysUnlock, Unlock);
	}
	#endregion

	#region Public Func
	public void Init(SevenDaysTargetData data)
	{
		m_data = data;

		if (m_data != null)
		{
			// The day labels come from one comma-separated language string indexed by day - 1, so
			// day 1 takes the first entry; the day must lie between 1 and the number of entries.
			m_label.text = Helpers.Language(Define.ID_SevenDaysTarget_DaysDes).Split(',')[m_data.day - 1];
			Normal();
		}
		gameObject.SetActive(true);

		// Unlock and Reminder return early on inactive objects, so they must run after
		// SetActive(true).
		if (m_data != null)
		{
			Unlock(m_data.day);
			Reminder(m_data.day);
		}
	}

	public void UnInit()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Dot shows when the shop has a reminder or, for an unlocked day, any task has a prize to take.
	/// </summary>
	private void Reminder(int day)
	{
		if (!gameObject.activeInHierarchy)
			return;
		if (m_data != null && day == m_data.day)
		{
			bool state = SingleInstance<SevenDaysTargetDataManager>.instance.GetShopReminder(m_data.day);
			// The shop reminder alone lights the dot; the task scan runs only for unlocked days.
			if (!state&&m_data.unlock)
			{
				foreach (List<SevenactiveData> list in m_data.dic.Values)
				{
					foreach (var item in list)
					{
						if (item.prizeState == ActivityPrizeState_Type.Can)
						{
							state = true;
							// The break leaves the inner loop, and the check below leaves the
							// outer one, at the first prize that can be taken.
							break;
						}
					}
					if (state)
						break;
				}
			}
			if (m_reminder.activeSelf != state)
				m_reminder.SetActive(state);
		}
	}

	public void Unlock(int day)
	{
		if (!gameObject.activeInHierarchy)
			return;
		if (m_data != null && m_data.day == day)
		{
			// The lock mark shows while the day is still locked.
			m_unlock.SetActive(!m_data.unlock);
		}
	}

	public void Normal()
	{
		// Normal and Disabled switch the UIButton component's enabled flag, swap the tween
		// target's sprite when there is one, and set the label's outline and gradient colors.
		m_button.enabled = true;
		if (m_button.tweenTarget != null)
			m_button.tweenTarget.GetComponent<UISprite>().spriteName = m_spriteArray[UIRewardActivitySprite.ListButtonNormal];
		m_label.effectColor = m_normalOutlineColor;
		m_label.gradientTop = m_normalTopColor;
		m_label.gradientBottom = m_normalBottomColor;
	}

	public void Disabled()
	{
		m_button.enabled = false;
		if (m_button.tweenTarget != null)
			m_button.tweenTarget.GetComponent<UISprite>().spriteName = m_spriteArray[UIRewardActivitySprite.ListButtonDisabled];
		m_label.effectColor = m_disabledOutlineColor;
		m_label.gradientTop = m_disabledTopColor;
		m_label.gradientBottom = m_disabledBottomColor;
	}

	public void ButtonOnClick()
	{
		SingleInstance<UIEventManager>.instance.OnEvent<SevenDaysButton>(UIEventEnum.SevenDaysButtonOnClik, this);
	}
	#endregion

	#region Private Func
	#endregion
}
