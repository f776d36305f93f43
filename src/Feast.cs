/*
 * Drives the feast activity panel: it shows accumulated experience and gold as fill bars with
 * multiplier counts, the price and label of the next doubling tier, and a countdown to the end.
 * FeastOpen stores the activity data, redraws all three areas and starts a repeating task on the
 * TimeTaskManager that calls OnUpdate. OnUpdate accrues experience and gold locally from the
 * player's level and the current multiplier. The task handle in m_updateLock is shared by
 * FeastOpen, Close and OnDestroy, so FeastOpen does not start a second task while one is held.
 * Buying only sends a request to the map server and leaves m_data unchanged.
 */
using UnityEngine;
using LitJson;
using ProtoNetWorkMessage;

/// <summary>
/// 盛宴.
/// </summary>
public class Feast : TargetBase
{
	public override void OnStart ()
	{
		base.OnStart ();
		SingleInstance<UIEventManager>.instance.AddEvent<FeastActivityData> (UIEventEnum.FeastOpen, FeastOpen);
		SingleInstance<UIEventManager>.instance.AddEvent (UIEventEnum.FeastExpUpdate, FeastExpUpdate);
		SingleInstance<UIEventManager>.instance.AddEvent (UIEventEnum.FeastGoldUpdate, FeastGoldUpdate);
		SingleInstance<UIEventManager>.instance.AddEvent (UIEventEnum.FeastBuy, FeastBuy);
		m_expTitle.text = Helpers.Language (400031);
		// Each content label is placed right after its title by offsetting it from the title's
		// position by the title's width.
		m_expContent.transform.localPosition = m_expTitle.transform.localPosition + Vector3.right * m_expTitle.width;
		m_goldTitle.text = Helpers.Language (400032);
		m_goldContent.transform.localPosition = m_goldTitle.transform.localPosition + Vector3.right * m_goldTitle.width;
	}
	
	void OnDestroy ()
	{
		SingleInstance<UIEventManager>.instance.RemoveEvent<FeastActivityData> (UIEventEnum.FeastOpen, FeastOpen);
		SingleInstance<UIEventManager>.instance.RemoveEvent (UIEventEnum.FeastExpUpdate, FeastExpUpdate);
		SingleInstance<UIEventManager>.instance.RemoveEvent (UIEventEnum.FeastGoldUpdate, FeastGoldUpdate);
		SingleInstance<UIEventManager>.instance.RemoveEvent (UIEventEnum.FeastBuy, FeastBuy);
		if (m_updateLock != null) {
			// The handle is cleared after removal so a later check in FeastOpen sees no running
			// task.
			SingleInstance<TimeTaskManager>.instance.RemoveTask (m_updateLock);
			m_updateLock = null;
		}
	}

	// 打开盛宴.
	void FeastOpen (FeastActivityData data)
	{
		m_data = data;
		// All three areas are redrawn before the timer is considered; each redraw checks m_data,
		// so a null argument leaves the old labels in place.
		FeastExpUpdate ();
		FeastGoldUpdate ();
		FeastBuy ();
		// The null check on m_updateLock keeps a repeated open from stacking another task; with
		// under one second left, no task is started and the countdown label is not written.
		if (m_updateLock == null && m_data != null) {
			float value = m_data.endTime - Helpers.serverTime;
			if (value >= 1f) 
				m_updateLock = SingleInstance<TimeTaskManager>.instance.AddTask (OnUpdate, value, 1f);
		}
	}

	// 经验更新.
	void FeastExpUpdate ()
	{
		if (m_data != null) {
			m_expContent.text = m_data.exp.ToString ();
			// The remainder over expRatio[2] is the bar's fill and the whole quotient is the
			// multiplier count: exp 250 with expRatio[2] 100 leaves remainder 50, fill 50/100,
			// label x2.
			m_expInput.value = (m_data.exp % m_data.expRatio [2]) / m_data.expRatio [2];
			// The marker moves along x in proportion to the fill: a fill of 0.5 with the default
			// length 292 puts it at 146.
			m_expProgress.localPosition = Vector3.right * m_length * m_expInput.value;
			m_expLabel.text = string.Format ("x{0}", (int)(m_data.exp / m_data.expRatio [2]));
		}
	}

	// 金币更新.
	void FeastGoldUpdate ()
	{
		if (m_data != null) {
			m_goldContent.text = m_data.gold.ToString ();
			m_goldInput.value = (m_data.gold % m_data.goldRatio [2]) / m_data.goldRatio [2];
			m_goldProgress.localPosition = Vector3.right * m_length * m_goldInput.value;
			m_goldLabel.text = string.Format ("x{0}", (int)(m_data.gold / m_data.goldRatio [2]));
		}
	}

	// 加倍.
	void FeastBuy ()
	{
		if (m_data != null) {
			// A null next tier means no further doubling can be bought, so the current tier's gold
			// is shown, the button is disabled and the fixed text replaces the next tier's
			// multiplier.
			m_speedNumber.text = (m_data.currentSpend.next == null) ? m_data.currentSpend.gold.ToString () : m_data.currentSpend.next.gold.ToString ();
			m_button.isEnabled = (m_data.currentSpend.next != null);
			m_buttonText.text = (m_data.currentSpend.next == null) ? Helpers.Language (730016) : string.Format (Helpers.Language (400033), m_data.currentSpend.next.@double);
		}
	}

	public override void Close ()
	{
		base.Close ();
		// Ends the accrual task when the panel closes, so a later FeastOpen can start a new one.
		SingleInstance<TimeTaskManager>.instance.RemoveTask (m_updateLock);
		m_updateLock = null;
	}

	void Update ()
	{
		UILoading loading = SingleInstance<UIManager>.instance.GetUI<UILoading> ();
		// Both bars' parent objects stay hidden for as long as a UILoading panel exists.
		m_expProgress.parent.gameObject.SetActive (loading == null);
		m_goldProgress.parent.gameObject.SetActive (loading == null);
	}

	void OnUpdate (object o)
	{
		if (m_data != null) {
			// The remaining seconds are clamped at zero and split into minutes and seconds: 125
			// left shows as 2 and 5.
			int countdown = m_data.endTime - (int)Helpers.serverTime;
			countdown = countdown <= 0 ? 0 : countdown;
			m_countdown.text = string.Format (Helpers.Language (400034), (int)(countdown / 60), (int)(countdown % 60));
			// The price turns m_normal when the player's gold covers the shown tier's cost, which
			// is the next tier's or, at the top tier, the current one's, and m_diabled otherwise.
			m_speedNumber.color = Helpers.playerData.m_gold >= (m_data.currentSpend.next == null ? m_data.currentSpend.gold : m_data.currentSpend.next.gold) ? m_normal : m_diabled;
			// Accrual runs only once m_intervalTime seconds of server time have passed since the
			// last accrual; m_lockTime starts at 0.
			if (Helpers.serverTime - m_lockTime >= m_intervalTime) {
				m_lockTime = (int)Helpers.serverTime;
				int level = Helpers.playerData.m_info.m_level;
				// The reward is the level raised to expRatio[0] plus the level, times the interval
				// and expRatio[1], truncated, then times the current tier's multiplier: level 10,
				// ratio 2 and 0.5, interval 1 and multiplier 2 give (100+10)*0.5 = 55, then 110.
				int exp = (int)((Mathf.Pow (level, m_data.expRatio [0]) + level) * m_intervalTime * m_data.expRatio [1]) * m_data.currentSpend.@double;
				int gold = (int)((Mathf.Pow (level, m_data.goldRatio [0]) + level) * m_intervalTime * m_data.goldRatio [1]) * m_data.currentSpend.@double;
				m_data.exp += exp;
				m_data.gold += gold;
				// The same label, fill and marker formulas as FeastExpUpdate and FeastGoldUpdate
				// redraw the new totals.
				m_expContent.text = m_data.exp.ToString ();
				m_expInput.value = (m_data.exp % m_data.expRatio [2]) / m_data.expRatio [2];
				m_expProgress.localPosition = Vector3.right * m_length * m_expInput.value;
				m_expLabel.text = string.Format ("x{0:}", (int)(m_data.exp / m_data.expRatio [2]));
				m_goldContent.text = m_data.gold.ToString ();
				m_goldInput.value = (m_data.gold % m_data.goldRatio [2]) / m_data.goldRatio [2];
				m_goldProgress.localPosition = Vector3.right * m_length * m_goldInput.value;
				m_goldLabel.text = string.Format ("x{0}", (int)(m_data.gold / m_data.goldRatio [2]));
				UILoading loading = SingleInstance<UIManager>.instance.GetUI<UILoading> ();
				// The gain message is posted only when no loading panel is present, though the
				// totals grow either way.
				if (loading == null) {
					SingleInstance<UIEventManager>.instance.OnEvent (UIEventEnum.NewMessage, string.Format (Helpers.Language (10301), exp, gold));
				}
			}
		}
	}

	public void BuyOnClick ()
	{
		// Nothing happens at the top tier, where no next tier exists.
		if (m_data != null && m_data.currentSpend.next != null) {
			int gold = m_data.currentSpend.next.gold;
			string hint = string.Empty;
			// Too little gold opens a hint whose second button closes it and opens recharge
			// instead of buying.
			if (Helpers.playerData.m_gold < gold) {
				hint = Helpers.Language (100016);
				SingleInstance<UIManager>.instance.OpenUI<UICommonHint> (PanelShowStyle.Nomal).SetHint (HintType.TwoBntType, hint, Helpers.Language (70002), () => {
					SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
				}, Helpers.Language (70339), () => {
					SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
					SingleInstance<Helpers>.instance.OpenRecharge (string.Empty);
				});
			} else {
				hint = string.Format (Helpers.Language (730017), gold, m_data.currentSpend.next.@double);
				SingleInstance<UIManager>.instance.OpenUI<UICommonHint> (PanelShowStyle.Nomal).SetHint (HintType.TwoBntType, hint, Helpers.Language (70002), () => {
					SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
				}, Helpers.Language (70001), () => {
					SingleInstance<UIManager>.instance.CloseUI<UICommonHint> (PanelShowStyle.Nomal);
					// On confirm, the buy request is sent with no fields set; no local state
					// changes here.
					c2gs_buy_map_exp c = new c2gs_buy_map_exp ();
					SingleInstance<MapServer>.instance.Send (c, GameCode.cmd_c2gs_buy_map_exp);
				});
			}
		}
	}

	// 标签 - 经验标题.
	[SerializeField] UILabel m_expTitle;
	// 标签 - 经验内容.
	[SerializeField] UILabel m_expContent;
	// 标签 - 金币标题.
	[SerializeField] UILabel m_goldTitle;
	// 标签 - 金币内容.
	[SerializeField] UILabel m_goldContent;
	// 标签 - 加速数字.
	[SerializeField] UILabel m_speedNumber;
	// 按钮 - 加速.
	[SerializeField] UIButton m_button;
	// 标签 - 按钮文本.
	[SerializeField] UILabel m_buttonText;
	// 标签 - 倒计时.
	[SerializeField] UILabel m_countdown;
	// 颜色 - 禁用.
	[SerializeField] Color m_diabled;
	// 颜色 - 正常.
	[SerializeField] Color m_normal;
	// 输入框 - 经验.
	[SerializeField] UISlider m_expInput;
	// 输入框 - 金币.
	[SerializeField] UISlider m_goldInput;
	// 标签 - 经验.
	[SerializeField] UILabel m_expLabel;
	// 标签 - 金币.
	[SerializeField] UILabel m_goldLabel;
	// 变换 - 经验进度.
	[SerializeField] Transform m_expProgress;
	// 变换 - 金币进度.
	[SerializeField] Transform m_goldProgress;

	// 长度.
	[SerializeField] float m_length = 292f;
	// 间隔时间.
	float m_intervalTime = 1f;
	// 数据.
	FeastActivityData m_data;

	//上锁时间戳
	int m_lockTime;

	//即时上锁任务
	TimeTask m_updateLock;
}
