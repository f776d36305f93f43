/*
 * Shows the login gift entry only while the login gift activity is visible and still has a prize
 * in state Not. Start and every LoginGiftStateChange event rerun the same check, and the button
 * jumps to that activity's page.
 */
using UnityEngine;

public class LoginGift : MonoBehaviour
{
	[SerializeField]
	private UITable m_grid;

	PrizeData m_data = null;

	private void Awake()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.LoginGiftStateChange, ChangeState);
	}

	private void Start()
	{
		UpdatePrizeData();
	}

	private void OnDestroy()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.LoginGiftStateChange, ChangeState);
	}

	private void UpdatePrizeData()
	{
		// Clearing first means a missing, hidden or fully claimed activity hides the entry.
		m_data = null;
		LoginGiftActivityData activity = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.LoginGift) as LoginGiftActivityData;
		if (activity != null && activity.isShow)
		{
			for (int i = 0; i < activity.prize.Count; i++)
			{
				if (activity.prize[i].prizeState == ActivityPrizeState_Type.Not)
				{
					m_data = activity.prize[i];
					// Only the first unclaimed prize is kept.
					break;
				}
			}
		}
		this.gameObject.SetActive(m_data != null);
		// The object was just shown or hidden, so the parent table is told to lay out its children
		// again.
		m_grid.repositionNow = true;
	}

	private void ChangeState()
	{
		UpdatePrizeData();
	}

	public void ButtonOnClick()
	{
		SingleInstance.SingleInstance<ActivityManager>.instance.SkipToGiftActivity(Activity_Type.LoginGift);
	}
}
