/*
 * Shows or hides the lottery entry and its time text from the static m_data, which all instances
 * share and which is set from outside the class. The three lottery events and Start all run
 * ActivityNotice, which toggles visibility by whether data exists, clears the text's jump flag and
 * asks the table to lay out again. Update then writes either an open message or a countdown to the
 * start.
 */
using UnityEngine;
using System;

/// <summary>
/// 摇锦囊UI.
/// </summary>
public class Lottery : MonoBehaviour
{
	/// <summary>
	/// 面板.
	/// </summary>
	[SerializeField] UITable m_grid;
	/// <summary>
	/// 活动时间.
	/// </summary>
	[SerializeField] UIJumpLabel m_time;
	/// <summary>
	/// 精灵数组.
	/// </summary>
	[SerializeField] SpriteArray m_array;

	public static ActivityDataBase m_data = null;

	/// <summary>
	/// 初始化.
	/// </summary>
	void Awake ()
	{
		SingleInstance<UIEventManager>.instance.AddEvent (UIEventEnum.LotteryWillOpen, ActivityNotice);
		SingleInstance<UIEventManager>.instance.AddEvent (UIEventEnum.LotteryOpen, ActivityNotice);
		SingleInstance<UIEventManager>.instance.AddEvent (UIEventEnum.LotteryClose, ActivityNotice);
	}

	void Start ()
	{
		ActivityNotice ();
	}

	void OnDestroy ()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent (UIEventEnum.LotteryWillOpen, ActivityNotice);
		SingleInstance<UIEventManager>.instance.RemoveEvent (UIEventEnum.LotteryOpen, ActivityNotice);
		SingleInstance<UIEventManager>.instance.RemoveEvent (UIEventEnum.LotteryClose, ActivityNotice);
	}

	/// <summary>
	/// 活动提示.
	/// </summary>
	void ActivityNotice ()
	{
		this.gameObject.SetActive (m_data != null);
		// Clearing bJump lets Update write the open text again.
		m_time.bJump = false;
		m_grid.repositionNow = true;
	}

	/// <summary>
	/// 刷新.
	/// </summary>
	void Update ()
	{
		if (m_data != null) {
			switch (m_data.state) {
			case ActivityState_Type.Open:
				if (!m_time.bJump) {
					// The open text is written only while bJump is false, not on every frame.
					m_time.SetText (Helpers.Language (10066), true);
				}
				break;
			case ActivityState_Type.Close:
				DailyActivityDataBase data = m_data as DailyActivityDataBase;
				// Only daily activities carry a start time; any other data type counts down from
				// 0. 125 seconds left shows as 2 and 5.
				int countdown = data == null ? 0 : data.startTime - (int)Helpers.serverTime;
				countdown = countdown <= 0 ? 0 : countdown;
				string value = string.Format (Helpers.Language (900238), (int)(countdown / 60), (int)(countdown % 60)).Replace ("/n", "\n");
				m_time.SetText (value, false);
				break;
			}
		}
	}

	/// <summary>
	/// 按钮响应.
	/// </summary>
	public void ButtonOnClick ()
	{
		// An open activity opens the lottery panel with a command string; in any other state a
		// message is posted instead.
		if (m_data.state == ActivityState_Type.Open) {
			SingleInstance<UIManager>.instance.OpenUI<UILottery> (PanelShowStyle.Nomal).SetCommand ("open:!");
		} else {
			SingleInstance<UIEventManager>.instance.OnEvent (UIEventEnum.NewMessage, Helpers.Language (900246));
		}
	}
}
