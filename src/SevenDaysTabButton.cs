/*
 * One tab of a seven-day target day. Type 0 is the shop tab, whose dot follows the shop reminder;
 * every other type lights its dot when its task list from GetList has a prize to take. Init sets
 * the title and shows the tab before refreshing the dot, since both reminder handlers skip
 * inactive objects. Later events refresh only tabs whose day matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;

public class SevenDaysTabButton : MonoBehaviour
{
	#region Define & Structs
	#endregion

	#region Public Vars
	public SevenDaysTargetData data {get{return m_data;}}
	public int type { get { return m_type; } }
	#endregion

	#region Private Vars
	[SerializeField]
	private UILabel m_text;
	[SerializeField]
	private UIButton m_button;
	[SerializeField]
	private Color m_normalBottomColor;
	[SerializeField]
	private Color m_disabledBottomColor;
	[SerializeField]
	private GameObject m_reminder;
	private SevenDaysTargetData m_data;
	private int m_type;
	#endregion

	#region Built-in
	private void Awake()
	{
		SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SevenDaysRewardReminder, RewardReminder);
		SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SevenDaysShopReminder, ShopReminder);
	}

	private void OnDestroy()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SevenDaysRewardReminder, RewardReminder);
		SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SevenDaysShopReminder, ShopReminder);
	}
	#endregion

	#region Public Func
	public void Init(SevenDaysTargetData data, int type)
	{
		m_data = data;
		m_type = type;

		if (m_data != null)
		{
			Normal();
		}

		var title = Helpers.Language(Define.ID_SevenDaysTarget_TabTitle).Split(',');
		// A type past the end of the comma-separated title list leaves the previous title in
		// place.
		if(type<title.Length)
			m_text.text = title[type];

		gameObject.SetActive(true);
		if (m_data != null)
		{
			RewardReminder(m_data.day);
			ShopReminder(m_data.day);
		}
	}

	public void UnInit()
	{
		gameObject.SetActive(false);
	}

	private void RewardReminder(int day)
	{
		if (!gameObject.activeInHierarchy)
			return;
		if (m_data != null && day == m_data.day && m_type != 0)
		{
			List<SevenactiveData> list = m_data.GetList(m_type);
			// If the data has no list for this type, the dot is left unchanged.
			if (list != null)
			{
				bool state = false;
				// Locked days never show a reward dot, even with prizes to take.
				if (m_data.unlock)
				{
					foreach (var item in list)
					{
						if (item.prizeState == ActivityPrizeState_Type.Can)
						{
							state = true;
							break;
						}
					}
				}

				// SetActive runs only when the dot's state changes.
				if(m_reminder.activeSelf!=state)
					m_reminder.SetActive(state);
			}
		}
	}

	private void ShopReminder(int day)
	{
		if (!gameObject.activeInHierarchy)
			return;
		if (m_data != null && day == m_data.day && m_type == 0)
		{
			bool state = SingleInstance<SevenDaysTargetDataManager>.instance.GetShopReminder(m_data.day);
			if (m_reminder.activeSelf != state)
				m_reminder.SetActive(state);
		}
	}

	public void Normal()
	{
		// Unlike SevenDaysButton, these use UIButton.isEnabled and only recolor the text.
		m_button.isEnabled = true;
		m_text.color = m_normalBottomColor;
	}

	public void Disabled()
	{
		m_button.isEnabled = false;
		m_text.color = m_disabledBottomColor;
	}

	public void ButtonOnClick()
	{
		// Broadcasts this tab itself, exposing its data and type to the handler.
		SingleInstance<UIEventManager>.instance.OnEvent<SevenDaysTabButton>(UIEventEnum.SevenDaysTabButtonOnClik, this);
	}
	#endregion

	#region Private Func
	#endregion
}
