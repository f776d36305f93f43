/*
 * Displays a usual reward activity with the same time, description, open-state and countdown
 * handling as the ranking panel. Here every Init restarts the prize list rebuild and resets the
 * scroll position. When m_data.tips is true, a control button is shown. Holding it reveals
 * m_control, which shows the activity name and its details text formatted with a type-specific
 * amount. Update rewrites the countdown each frame while the activity is open.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class RewardUsualActivityPanel : ActivityPanelBase {
	[SerializeField]
	private GameObject					m_countdownObj;
	[SerializeField]
	private UILabel						m_noOpent;
	[SerializeField]
	private UILabel						m_countdownTitle;
	[SerializeField]
	private UILabel						m_countdownContent;
	[SerializeField]
	private GameObject					m_child;
	[SerializeField]
	private UIPanel						m_panel;
	[SerializeField]
	private UIGrid						m_grid;
	[SerializeField]
	private GameObject					m_controlButton;
	[SerializeField]
	private UILabel						m_controlText;
	[SerializeField]
	private GameObject					m_control;
	[SerializeField]
	private UILabel						m_controlTitle;
	[SerializeField]
	private UILabel						m_controlContent;
	[SerializeField]
	private List<ActivityPrizeItem>		m_prizes;

	/// <summary>
	/// Assigned only by Init. It stays null for data of any other type, which stops Update and the
	/// redraw.
	/// </summary>
	RewardUsualActivityDataBase			m_data;

	public override int activityId {
		get { return m_data == null ? 0 : m_data.id; }
	}

	/// <summary>
	/// Negative remaining time is clamped to 0. Example: 3725 s gives 0 days, 1 hour (3600), 2
	/// minutes (120) and 5 seconds.
	/// </summary>
	private string countdown {
		get {
			long time = m_data.endTime - Helpers.serverTime;
			time = time <= 0 ? 0 : time;
			long day = time / 60 / 60 / 24;
			time = time % (60 * 60 * 24);
			long hour = time / 60 / 60;
			time = time % (60 * 60);
			long minute = time / 60;
			long second = time % 60;
			return string.Format(Helpers.Language(730005), day, hour, minute, second);
		}
	}

	protected override void Start () {
		base.Start();
		m_noOpent.text = Helpers.Language(900201);
		m_countdownTitle.text = Helpers.Language(730004);
		m_countdownContent.transform.localPosition = m_countdownTitle.transform.localPosition + Vector3.right * m_countdownTitle.width;
		// onPress fires with true on press and false on release. PressContol therefore shows the
		// details panel only while the button is held.
		UIEventListener.Get(m_controlButton).onPress = PressContol;
	}

	public override void Init(ActivityDataBase data) {
		base.Init(data);
	
		m_data = data as RewardUsualActivityDataBase;
		if (m_data != null) {
			m_activityTimeContent.text = m_data.activityTime;
			m_activityExplainContent.text = m_data.content;
			m_countdownObj.SetActive(m_data.isHaveCountdown);

			switch (m_data.state) {
				case ActivityState_Type.Open:
					m_noOpent.gameObject.SetActive(false);
					m_countdownTitle.gameObject.SetActive(true);
					m_countdownContent.gameObject.SetActive(true);
					break;
				case ActivityState_Type.Close:
					m_noOpent.gameObject.SetActive(true);
					m_countdownTitle.gameObject.SetActive(false);
					m_countdownContent.gameObject.SetActive(false);
					break;
			}

			// details is a format string whose {0} gets an amount read from the concrete data
			// class. Each cast assumes that m_data.type matches that class. Types not listed leave
			// m_controlContent unchanged.
			if (m_data.tips) {
				m_controlText.text = Helpers.Language(80021);
				m_controlTitle.text = m_data.name;
				switch (m_data.type) {
					case Activity_Type.TotalExpend:
						m_controlContent.text = string.Format(m_data.details, ((TotalExpendActivityData)m_data).totalExpendNum);
						break;
					case Activity_Type.TotalPaycheck:
						m_controlContent.text = string.Format(m_data.details, ((TotalPaycheckActivityData)m_data).totalPaycheckNum);
						break;
					case Activity_Type.DailyPaycheck:
						m_controlContent.text = string.Format(m_data.details, ((DailyPaycheckActivityData)m_data).dailyPaycheckNum);
						break;
					case Activity_Type.DailyExpend:
						m_controlContent.text = string.Format(m_data.details, ((DailyExpendActivityData)m_data).dailyExpendNum);
						break;
					case Activity_Type.DailyTotalPaycheck:
						m_controlContent.text = string.Format(m_data.details, ((DailyTotalPaycheckActivityData)m_data).totalPaycheckNum);
						break;
				}
			}

			// With tips false the button is hidden, so the details panel cannot be opened. Its
			// texts may still hold values from an earlier Init.
			m_controlButton.SetActive(m_data.tips);

			// The coroutine is stopped by name first, so overlapping Init calls leave only one
			// Refresh running.
			StopCoroutine("Refresh");
			StartCoroutine("Refresh");
			if (m_panel != null) {
				// Zeroing position, clipOffset and the SpringPanel target together returns the
				// scroll view to its start.
				m_panel.transform.localPosition = Vector3.zero;
				m_panel.clipOffset = Vector2.zero;
				SpringPanel springPanel = m_panel.GetComponent<SpringPanel>();
				if (springPanel != null) {
					springPanel.target = Vector3.zero;
				}
			}
		}
	}

	/// <summary>
	/// Hides the list while rows are filled. After Helpers.Constitute is given the prize count,
	/// rows below that count get their prize and the rest are UnInit. It waits one frame before the
	/// grid repositions, then shows the list again.
	/// </summary>
	IEnumerator Refresh() {
		m_child.SetActive(false);
		Helpers.Constitute(ref m_prizes, m_data.prize.Count, true);
		for (int i = 0; i < m_prizes.Count; ++i) {
			if (i < m_data.prize.Count) {
				m_prizes[i].Init(m_data, m_data.prize[i]);
			} else {
				m_prizes[i].UnInit();
			}
		}
		yield return 0;
		m_grid.Reposition();
		m_child.SetActive(true);
	}

	void Update() {
		if (m_data != null && m_data.state == ActivityState_Type.Open) {
			m_countdownContent.text = countdown;
		}
	}

	public override void Open() {
		base.Open();
		Init(m_data);
	}

	public override void Close() {
		base.Close();
		Init(m_data);
	}

	/// <summary>
	/// Rebuilds the rows without resetting the scroll position or rewriting the labels.
	/// </summary>
	public override void StateChange() {
		StopCoroutine("Refresh");
		StartCoroutine("Refresh");
	}

	public override void ReceivePrizeFail(int prizeIndex) {
		// Every row whose prizeIndex matches is notified, since the loop does not stop at the
		// first match.
		for (int i = 0; i < m_prizes.Count; ++i) {
			if (m_prizes[i].prizeIndex == prizeIndex) {
				m_prizes[i].ReceivePrizeFail();	
			}
		}
	}

	public override void PrizeRefresh (int prizeIndex)
	{
		// Skipped while the panel is inactive. It re-inits only the first matching row, using the
		// prize at that row's list position.
		if (gameObject.activeInHierarchy) {
			for (int i = 0; i < m_prizes.Count; ++i) {
				if (m_prizes[i].prizeIndex == prizeIndex) {
					m_prizes[i].Init(m_data, m_data.prize[i]);
					break;
				}
			}
		}
	}

	private void PressContol(GameObject go, bool press) {
		// m_control is visible only while the press lasts.
		m_control.SetActive(press);
	}
}
