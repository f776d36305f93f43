/*
 * Displays a ranking activity: its time and description, its open or closed state, a live
 * countdown to endTime, and a list of RankingPrizeItem rows built from m_data.prize. Init flips
 * m_data.update on each call. When the flag becomes true, Init only sends a rank reward info
 * request. When it becomes false, Init rebuilds the prize list and scrolls the clipped panel back
 * to its origin. Open and Close each call Init once more, which also flips the flag. Update
 * rewrites the countdown text every frame while the activity is open.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class RankingActivityPanel : ActivityPanelBase {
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
	private List<RankingPrizeItem>		m_prizes;

	RankingActivityDataBase				m_data;

	public override int activityId {
		get { return m_data == null ? 0 : m_data.id; }
	}

	/// <summary>
	/// Negative remaining time is clamped to 0, and the rest is split into days, hours, minutes and
	/// seconds. Example: 90061 s gives 1 day (86400), leaving 3661 s, which gives 1 hour, 1 minute
	/// and 1 second.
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
		// Places the countdown value just right of the title, offset by the title's width. This
		// runs after the title text is set.
		m_countdownContent.transform.localPosition = m_countdownTitle.transform.localPosition + Vector3.right * m_countdownTitle.width;
	}

	public override void Init(ActivityDataBase data) {
		base.Init(data);
	
		m_data = data as RankingActivityDataBase;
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

			// Because of this toggle, only every second Init with the same data object rebuilds
			// the list. The calls in between only request data.
			m_data.update = !m_data.update;
			if (m_data.update) {
				ProtoNetWorkMessage.c2gs_rank_reward_info msg = new ProtoNetWorkMessage.c2gs_rank_reward_info();
				msg.id = m_data.id;
				MapServer.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_rank_reward_info);
			} else {
				// The coroutine is stopped by name before restarting, so only one Refresh runs at
				// a time.
				StopCoroutine("Refresh");
				StartCoroutine("Refresh");
				if (m_panel != null) {
					// Position, clipOffset and the SpringPanel target are all zeroed, so the
					// scroll view returns to its start and does not spring back to an old target.
					m_panel.transform.localPosition = Vector3.zero;
					m_panel.clipOffset = Vector2.zero;
					SpringPanel springPanel = m_panel.GetComponent<SpringPanel>();
					if (springPanel != null) {
						springPanel.target = Vector3.zero;
					}
				}
			}
		}
	}

	/// <summary>
	/// Hides the list while rows are filled. After Helpers.Constitute is given the prize count,
	/// rows below that count get their prize and any others are UnInit. It waits one frame before
	/// the grid repositions, then shows the list again.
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
		// The countdown is not rewritten while the state is Close, when its labels are hidden.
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

	public override void StateChange() {
		StopCoroutine("Refresh");
		StartCoroutine("Refresh");
	}

	public override void ReceivePrizeFail(int prizeIndex) {
		// There is no break, so every row whose prizeIndex matches receives the failure.
		for (int i = 0; i < m_prizes.Count; ++i) {
			if (m_prizes[i].prizeIndex == prizeIndex) {
				m_prizes[i].ReceivePrizeFail();	
			}
		}
	}

	public override void PrizeRefresh (int prizeIndex)
	{
		// Does nothing while the panel is inactive in the hierarchy. It stops at the first
		// matching row and re-inits it with the prize at the same list position.
		if (gameObject.activeInHierarchy) {
			for (int i = 0; i < m_prizes.Count; ++i) {
				if (m_prizes[i].prizeIndex == prizeIndex) {
					m_prizes[i].Init(m_data, m_data.prize[i]);
					break;
				}
			}
		}
	}
}
