/// <summary>
/// Base for card purchases that holds up to two cards, each with a price, a buy reward, a daily
/// reward, days left, bought and received flags, and a card type. The constructor reads up to two
/// pay definition ids from the activity args. SetInfo and SetReceiveState each update the card
/// whose type matches the given type, then recompute the reminder, which stays on while any bought
/// card is not yet received.
/// </summary>
public class PointCardActivityDataBase : RewardActivityDataBase {
	protected int m_gold;
	protected int m_buyReward;
	protected int m_evedayReward;
	protected int m_surplusDays;
	protected bool m_isBuy;
	protected bool m_isReceive;
	/// <summary>
	/// Subclasses set the first card's type; the second type stays 0 unless set, so a call with
	/// type 0 matches the second card.
	/// </summary>
	protected int m_cardType;

	protected int m_gold2;
	protected int m_buyReward2;
	protected int m_evedayReward2;
	protected int m_surplusDays2;
	protected bool m_isBuy2;
	protected bool m_isReceive2;
	protected int m_cardType2;

	public PointCardActivityDataBase(ActivityDef def) : base(def) {
		m_panelType = ActivityPanel_Type.PointCard;

		// Args split on commas and semicolons; the first id fills the first card and the second id
		// fills the second, and a missing pay definition only logs an error and leaves zeros.
		if (m_def.m_args.Length > 0) {
			string[] args = m_def.m_args.Split(new char[]{ ',', ';' });
			if (args.Length > 0) {
				PayDef pay = PayDefManager.instance.GetDataByID(int.Parse(args[0]));
				if (pay != null) {
					// The price comes from real money, the buy reward from game money and the
					// daily reward from the extra award.
					m_gold = pay.m_realMoney;
					m_buyReward = pay.m_gameMoney;
					m_evedayReward = pay.m_extraAward;
				} else
					UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Activity, string.Format("活动id={0} arg={1}", id, m_def.m_args));
			}
			if (args.Length > 1) {
				PayDef pay = PayDefManager.instance.GetDataByID(int.Parse(args[1]));
				if (pay != null) {
					m_gold2 = pay.m_realMoney;
					m_buyReward2 = pay.m_gameMoney;
					m_evedayReward2 = pay.m_extraAward;
				} else
					UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Activity, string.Format("活动id={0} arg={1}", id, m_def.m_args));
			}
		}
	}

	public int gold { get { return m_gold; } }
	public int buyReward { get { return m_buyReward; } }
	public int evedayReward { get { return m_evedayReward; } }
	public int surplusDays { get { return m_surplusDays; } }
	public bool isBuy { get { return m_isBuy; } }
	public bool isReceive { get { return m_isReceive; } }
	public int cardType { get { return m_cardType; } }

	public int gold2 { get { return m_gold2; } }
	public int buyReward2 { get { return m_buyReward2; } }
	public int evedayReward2 { get { return m_evedayReward2; } }
	public int surplusDays2 { get { return m_surplusDays2; } }
	public bool isBuy2 { get { return m_isBuy2; } }
	public bool isReceive2 { get { return m_isReceive2; } }
	public int cardType2 { get { return m_cardType2; } }

	/// <summary>
	/// isCanReceive true means a reward is waiting, so the received flag is set to its inverse;
	/// sound 4022 plays when a card already marked received is reported as not receivable. A type
	/// matching neither card changes no flag but still recomputes the reminder.
	/// </summary>
	public virtual void SetReceiveState(int type, bool isCanReceive) {
		if (type == m_cardType) {
			if (m_isReceive && !isCanReceive)
				AudioPlayHelper.PlaySFX(4022);

			m_isReceive = !isCanReceive;
		} else if (type == m_cardType2) {
			if (m_isReceive2 && !isCanReceive)
				AudioPlayHelper.PlaySFX(4022);

			m_isReceive2 = !isCanReceive;
		}
		
		// Reminder is on while either card is bought and not received, and the event fires only
		// when the flag flips.
		bool reminder = (m_isBuy && !m_isReceive) || (m_isBuy2 && !m_isReceive2);
		if (m_reminder != reminder) {
			m_reminder = reminder;
			UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardReminder, m_id);
		}
	}

	public virtual void SetInfo(int type, int surplusDays) {
		if (type == m_cardType) {
			m_surplusDays = surplusDays;
			// Type 103 counts as bought whatever the days left; other types need at least one day,
			// so 0 days on type 102 clears the bought flag.
			m_isBuy = (m_cardType == 103 || m_surplusDays > 0);
		} else if (type == m_cardType2) {
			m_surplusDays2 = surplusDays;
			m_isBuy2 = (m_cardType2 == 103 || m_surplusDays2 > 0);
		}

		bool reminder = (m_isBuy && !m_isReceive) || (m_isBuy2 && !m_isReceive2);
		if (m_reminder != reminder) {
			m_reminder = reminder;
			UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardReminder, m_id);
		}
	}
}

/// <summary>
/// Season card variant whose first card is type 102, so SetInfo marks it bought only while its days
/// left are above zero.
/// </summary>
public class SeasonCardActivityData2 : PointCardActivityDataBase {
	public SeasonCardActivityData2(ActivityDef def) : base(def) {
		m_cardType = 102;
	}
}
