/*
 * Shows a time-card activity in one of two layouts. Activity_Type.MonthCard uses a two-card layout
 * whose left and right columns read paired fields (gold/gold2, isBuy/isBuy2 and so on).
 * Activity_Type.YearCard uses a single-card layout. Init fills every label and button state from
 * the cached PointCardActivityDataBase. OnEnable and the three point-card UI events call Init
 * again on that same cached object, so the panel redraws whenever the object has been updated
 * elsewhere. Each claim button either sends a daily-gold request for its card type and disables
 * itself until the next redraw, or opens the recharge screen with a preselected list index.
 */
using UnityEngine;
using System;
using ProtoNetWorkMessage;

public class PointCardActivityPanel : ActivityPanelBase {
	[SerializeField]
	private GameObject				m_other;
	[SerializeField]
	private UILabel					m_buyReceive;
	[SerializeField]
	private UILabel					m_evedayReceive;
	[SerializeField]
	private UILabel					m_surplusDays;
	[SerializeField]
	private UILabel					m_buttonText;
	[SerializeField]
	private UIButton				m_button;

	[SerializeField]
	private GameObject				m_monthCard;
	[SerializeField]
	private UILabel                 m_tips;
	[SerializeField]
	private UILabel					m_leftName;
	[SerializeField]
	private UILabel					m_rightName;
	[SerializeField]
	private UILabel					m_leftPrice;
	[SerializeField]
	private UILabel					m_rightPrice;
	[SerializeField]
	private UILabel					m_leftTips1;
	[SerializeField]
	private UILabel					m_rightTips1;
	[SerializeField]
	private UILabel					m_leftNumber1;
	[SerializeField]
	private UILabel					m_rightNumber1;
	[SerializeField]
	private UILabel					m_leftTips2;
	[SerializeField]
	private UILabel					m_rightTips2;
	[SerializeField]
	private UILabel					m_leftNumber2;
	[SerializeField]
	private UILabel					m_rightNumber2;
	[SerializeField]
	private UILabel					m_leftTime1;
	[SerializeField]
	private UILabel					m_rightTime1;
	[SerializeField]
	private UIButton				m_leftButton;
	[SerializeField]
	private UIButton                m_rightButton;
	[SerializeField]
	private UILabel					m_leftButtonText;
	[SerializeField]
	private UILabel					m_rightButtonText;

	[SerializeField]
	private UILabel               m_buyTips;

	[SerializeField]
	private GameObject				m_copyBtnReminder;

	/// <summary>
	/// Assigned only by Init and null until then, so OnEnable and the event handlers do nothing
	/// before the first Init.
	/// </summary>
	PointCardActivityDataBase		m_data;	
	
	public override int activityId {
		// Returns 0 until Init has received a PointCardActivityDataBase.
		get { return m_data == null ? 0 : m_data.id; }
	}

	void Awake(){
		// These handlers are added in Awake and removed in OnDestroy, not OnEnable/OnDisable, so
		// they stay attached while the panel is hidden. Each AddEvent here needs its matching
		// RemoveEvent in OnDestroy.
		UIEventManager.instance.AddEvent<int>(UIEventEnum.PointCardChange, PointCardChange);
		UIEventManager.instance.AddEvent<int>(UIEventEnum.PointCardReceiveSuccess, PointCardReceiveSuccess);
		UIEventManager.instance.AddEvent<int>(UIEventEnum.PointCardReceiveFail, PointCardReceiveFail);
	}

	void Start () {
		// Start sets only the fixed captions. The left and right columns share the same tip keys
		// (902125, 902126), because both cards use the same row captions.
		m_tips.text                = Helpers.Language(902121);
		m_leftName.text     	   = Helpers.Language(902122);
		m_rightName.text    	   = Helpers.Language(902123);
		m_leftTips1.text    	   = Helpers.Language(902125);
		m_rightTips1.text   	   = Helpers.Language(902125);
		m_leftTips2.text    	   = Helpers.Language(902126);
		m_rightTips2.text   	   = Helpers.Language(902126);
	}

	void OnDestroy(){
		UIEventManager.instance.RemoveEvent<int>(UIEventEnum.PointCardChange, PointCardChange);
		UIEventManager.instance.RemoveEvent<int>(UIEventEnum.PointCardReceiveSuccess, PointCardReceiveSuccess);
		UIEventManager.instance.RemoveEvent<int>(UIEventEnum.PointCardReceiveFail, PointCardReceiveFail);
	}

	void OnEnable() {
		// Skipped on the first enable, before any Init. Later enables redraw from the cached data.
		if (m_data != null) {
			Init(m_data);
		}
	}

	public override void Init(ActivityDataBase data) {
		base.Init(data);

		// The `as` cast yields null for any other data type. In that case base.Init has still run
		// but nothing here is redrawn.
		m_data = data as PointCardActivityDataBase;
		if (m_data != null) {
			// Types other than MonthCard and YearCard match no case and leave both layouts as they
			// were.
			switch (m_data.type) {
				case Activity_Type.MonthCard:
					m_monthCard.SetActive(true);
					m_other.SetActive(false);

					// The localized price text carries a literal "/n" marker. It is replaced with
					// a real newline after the gold value is formatted in.
					m_leftPrice.text               = string.Format(Helpers.Language(902124), m_data.gold).Replace("/n", "\n");
					m_leftNumber1.text             = string.Format(Helpers.Language(901064), m_data.buyReward);
					m_leftNumber2.text             = string.Format(Helpers.Language(80000120), m_data.evedayReward);
					m_leftTime1.text               = string.Format(Helpers.Language(901066), m_data.surplusDays);

					m_rightPrice.text              = string.Format(Helpers.Language(902124), m_data.gold2).Replace("/n", "\n");
					m_rightNumber1.text            = string.Format(Helpers.Language(901064), m_data.buyReward2);
					m_rightNumber2.text            = string.Format(Helpers.Language(80000120), m_data.evedayReward2);
					m_rightTime1.text              = string.Format(Helpers.Language(901066), m_data.surplusDays2);

					// Both buttons are enabled first, because a claim click disables them. Only
					// the bought-and-received state below disables them again.
					m_leftButton.isEnabled = true;
					m_rightButton.isEnabled = true;

					// The copy reminder follows the left card's purchase flag only.
					m_copyBtnReminder.SetActive(m_data.isBuy);
					// This is a three-way state. Not bought shows key 10030, and a click opens
					// recharge. Bought but not received shows key 80036, and a click claims.
					// Bought and received shows key 70131 with the button disabled.
					if (m_data.isBuy) {
						if (m_data.isReceive) {
							m_leftButton.isEnabled = false;
							m_leftButtonText.text = Helpers.Language(70131);
						} else {
							m_leftButtonText.text = Helpers.Language(80036);	
						}
					} else {
						m_leftButtonText.text = Helpers.Language(10030);
					}


					// The right column applies the same three-way logic to the second set of
					// flags.
					if (m_data.isBuy2) {
						if (m_data.isReceive2) {
							m_rightButton.isEnabled = false;
							m_rightButtonText.text = Helpers.Language(70131);
						} else {
							m_rightButtonText.text = Helpers.Language(80036);	
						}
					} else {
						m_rightButtonText.text = Helpers.Language(10030);
					}



					break;
				case Activity_Type.YearCard:
					m_monthCard.SetActive(false);
					m_other.SetActive(true);

					m_buyReceive.text   = string.Format(Helpers.Language(901064), m_data.buyReward);
					m_evedayReceive.text = string.Format(Helpers.Language(901064), m_data.evedayReward);
					// When bought, the days label shows fixed text 901067. Otherwise it shows the
					// formatted surplusDays count.
					if (m_data.isBuy) {
						m_surplusDays.text       = Helpers.Language(901067);
					} else {
						m_surplusDays.text       = string.Format(Helpers.Language(901066), m_data.surplusDays);
					}

					// The button is reset here for the same reason as in the month-card branch.
					m_button.isEnabled = true;

					if (m_data.isBuy) {
						if (m_data.isReceive) {
							m_button.isEnabled = false;
							m_buttonText.text = Helpers.Language(70131);
						} else {
							m_buttonText.text = Helpers.Language(80036);	
						}
					} else {
						m_buttonText.text = Helpers.Language(10030);
					}
					break;
			}
		}
	}

	/// <summary>
	/// Redraws only when the event's type equals either cardType or cardType2. Both branches do the
	/// same thing, so a match on either card refreshes the whole panel. Other types are ignored.
	/// </summary>
	void PointCardChange(int type) {
		if (m_data != null) {
			if (m_data.cardType == type) {
				Init(m_data);
			} else if (m_data.cardType2 == type) {
				Init(m_data);
			}
		}
	}

	/// <summary>
	/// A successful claim arrives here. Init then sees the updated flags and shows the received
	/// state.
	/// </summary>
	void PointCardReceiveSuccess(int type) {
		if (m_data != null) {
			if (m_data.cardType == type) {
				Init(m_data);
			} else if (m_data.cardType2 == type) {
				Init(m_data);
			}
		}
	}

	/// <summary>
	/// After a failed claim, Init re-enables the button that the click disabled, as long as the
	/// card is still bought and not received.
	/// </summary>
	void PointCardReceiveFail(int type) {
		if (m_data != null) {
			if (m_data.cardType == type) {
				Init(m_data);
			} else if (m_data.cardType2 == type) {
				Init(m_data);
			}
		}
	}

	/// <summary>
	/// This handler is for the year-card layout. It dereferences m_data directly, so Init must have
	/// run first.
	/// </summary>
	public void ButtonOnClick() {
		if (m_data.isBuy) {
			// The button is disabled right away so repeated clicks send no duplicate requests. It
			// is re-enabled only when a point-card event triggers Init.
			m_button.isEnabled = false;

			c2gs_get_time_card_daily_gold msg = new c2gs_get_time_card_daily_gold ();
			msg.type = m_data.cardType;
			MapServer.instance.Send (msg, GameCode.cmd_c2gs_get_time_card_daily_gold);
		} else {
			// SeleteIndex is set before OpenRecharge so the recharge list opens at index 3. The
			// left and right month-card buttons use 1 and 2.
			UIPaidList.SeleteIndex = 3;
			Helpers.instance.OpenRecharge(string.Empty);
		}
	}

	public void Button1OnClick() {
		// This is the left month-card button. It claims with cardType, and Button2OnClick claims
		// with cardType2.
		if (m_data.isBuy) {
			m_leftButton.isEnabled = false;

			c2gs_get_time_card_daily_gold msg = new c2gs_get_time_card_daily_gold ();
			msg.type = m_data.cardType;
			MapServer.instance.Send (msg, GameCode.cmd_c2gs_get_time_card_daily_gold);
		} else {
			UIPaidList.SeleteIndex = 1;
			Helpers.instance.OpenRecharge(string.Empty);
		}
	}

	public void Button2OnClick() {
		if (m_data.isBuy2) {
			m_rightButton.isEnabled = false;

			c2gs_get_time_card_daily_gold msg = new c2gs_get_time_card_daily_gold ();
			msg.type = m_data.cardType2;
			MapServer.instance.Send (msg, GameCode.cmd_c2gs_get_time_card_daily_gold);
		} else {
			UIPaidList.SeleteIndex = 2;
			Helpers.instance.OpenRecharge(string.Empty);
		}
	}

	public void CopyBtnOnClick(){
		// The reward activity UI is closed before the copy screen opens.
		UIManager.instance.CloseUI<UIRewardActivity>();
		UIManager.instance.OpenUI<UIPrerogativeCopy>();
	}

	public  void BuyTipsOnClick() {
		// The hint reuses text 902121, which Start also puts in m_tips. The confirm callback only
		// closes the hint.
		UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.ConfirmOrCancel,Helpers.Language(902121),Helpers.Language(70001),delegate {
			UIManager.instance.CloseUI<UICommonHint>();
		});
	}
}
