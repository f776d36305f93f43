using SingleInstance;
using System;
using UnityEngine;

/// <summary>
/// Validation tab that shows a dot while FriendManager reports a pending validation.
/// </summary>
public class FriendValidate : FriendOption
{
	[SerializeField]
	private GameObject m_reminder;

	private void Awake()
	{
		SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.FriendReminder, new Action(Reminder));
	}

	private void Start()
	{
		UILabel normalText = base.m_normalText;
		// The normal and disabled states show the same localized text.
		string text = (base.m_disabledText.text = Helpers.Language(80002));
		normalText.text = text;
		Reminder();
	}

	private void OnDestroy()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.FriendReminder, new Action(Reminder));
	}

	private void Reminder()
	{
		m_reminder.SetActive(SingleInstance<FriendManager>.instance.isExistNewValidate);
	}
}
