/*
 * Shows one of three equipped King items at a time and steps through the slots with left and right
 * arrows. OnShow reads the three equipment slots from the player's equipment, counts how many are
 * filled and displays slot 1. The arrow handlers wrap the index and call ShowData, which fills the
 * icon, name, state, rule texts and expiry countdown. An empty slot gets a placeholder sprite, red
 * state text and grey rules, while a filled one gets its own icon, green state and a live timer. A
 * separate popup opens from the need-king button and closes when it is clicked.
 */
using UnityEngine;

public class CharacterKingPanel : MonoBehaviour {

	[SerializeField]
	protected UISprite m_Icon;

	[SerializeField]
	protected GameObject m_RightBtn;
	[SerializeField]
	protected GameObject m_LeftBtn;
	[SerializeField]
	protected GameObject m_NeedKing;

	[SerializeField]
	protected UILabel m_KingName;
	[SerializeField]
	protected UILabel m_KingState;
	[SerializeField]
	protected UILabel m_LateTime;
	[SerializeField]
	protected UILabel m_RuleLabel;
	[SerializeField]
	protected UILabel m_RuleLabel2;

	[SerializeField]
	protected UILabel m_HaveKingLabel;

	[SerializeField]
	protected GameObject m_Panel;

	[SerializeField]
	protected GameObject m_Effect;
	
	/// <summary>
	/// Current slot, kept in 1..3: 1 is MabiKing, 2 is HuShenKing, 3 is FuHuoKing.
	/// </summary>
	private int CurInx = 1;

	private Item MabiKing;
	private Item HuShenKing;
	private Item FuHuoKing;
	private Item CurKing;

	private int haveking;

	/// <summary>
	/// Countdown from the last filled slot shown; ShowData resets it before switching slots.
	/// </summary>
	private TimeEvent eventtime;

	/// <summary>
	/// Sprite names used as the placeholder icon for each empty slot.
	/// </summary>
	private const string King_no_fuhuo = "Goods_tejiefuhuo1";
	private const string King_no_mabi = "Goods_tejiemabi1";
	private const string King_no_hushen = "Goods_tejiehushen1";
	
	private string no_icon = string.Empty;
	private string icon = string.Empty;
	private string king_name = string.Empty;

	private string rule = string.Empty;
	private string rule2 = string.Empty;

	void Start () {
		UIEventListener.Get(m_NeedKing).onClick += NeedKingBtnCallBack;
		UIEventListener.Get(m_LeftBtn).onClick += LeftBtnCallBack;
		UIEventListener.Get(m_RightBtn).onClick += RightBtnCallBack;

		// Clicking the popup itself dismisses it.
		UIEventListener.Get (m_Panel).onClick += CloseNeedKingPanelCallBack;
	}

	public void OnShow()
	{
		gameObject.SetActiveRecursively(true);
		m_Panel.SetActiveRecursively(false);
		InitData();
	}

	public void OnHide()
	{
		gameObject.SetActiveRecursively(false);
	}

	private void InitData()
	{
		MabiKing = GameGlobalData.instance.playerData.m_equips.GetEquipMentItem(CommonEnum.EquipPart.MaBiKing);
		HuShenKing = GameGlobalData.instance.playerData.m_equips.GetEquipMentItem(CommonEnum.EquipPart.HuShenKing);
		FuHuoKing = GameGlobalData.instance.playerData.m_equips.GetEquipMentItem(CommonEnum.EquipPart.FuHuoKing);
		haveking = 0;
		CurInx = 1;
		if(MabiKing != null){
			haveking ++;
		}
		if(HuShenKing != null){
			haveking ++;
		}
		if(FuHuoKing != null){
			haveking ++;
		}

		// Shows filled slots out of three, e.g. two equipped items give 2/3.
		m_HaveKingLabel.text = string.Format("{0}/{1}",haveking,3);

		ShowData(CurInx);
	}

	private void ShowData(int Cur)
	{
		CurInx = Cur;
		if (eventtime != null) {
			eventtime.Reset();
		}
		switch (CurInx) {
		case 1:
			CurKing = MabiKing;
			no_icon = King_no_mabi; 
			king_name = Helpers.instance.GetLanguageString(10130015);
			if(CurKing == null)
			{
				// The language table stores line breaks as the literal /n, so it is turned into a
				// real newline.
				rule = Helpers.instance.GetLanguageString(940003).Replace("/n","\n");
			}else{
				rule = Helpers.instance.GetLanguageString(940001).Replace("/n","\n");
			}
			rule2 = Helpers.instance.GetLanguageString(940002);
			break;
		case 2:
			CurKing = HuShenKing;
			no_icon = King_no_hushen;
			king_name = Helpers.instance.GetLanguageString(10140015);
			if(CurKing == null)
			{
				rule = Helpers.instance.GetLanguageString(940013).Replace("/n","\n");
			}else{
				rule = Helpers.instance.GetLanguageString(940011).Replace("/n","\n");
			}
			rule2 = Helpers.instance.GetLanguageString(940012);
			break;
		case 3:
			CurKing = FuHuoKing;
			no_icon = King_no_fuhuo;
			king_name = Helpers.instance.GetLanguageString(10150015);
			if(CurKing == null)
			{
				rule = Helpers.instance.GetLanguageString(940023).Replace("/n","\n");
			}else{
				rule = Helpers.instance.GetLanguageString(940021).Replace("/n","\n");
			}
			rule2 = Helpers.instance.GetLanguageString(940022);
			break;
		}
		if (CurKing == null)
		{
			m_Icon.spriteName = no_icon;
			m_KingName.text = king_name;
			m_KingState.text = Helpers.instance.GetLanguageString(940104);
			m_KingState.color = Color.red;
			m_LateTime.text = string.Empty;
			m_RuleLabel.text = rule;
			m_RuleLabel.color = Color.gray;
			m_RuleLabel2.text = rule2;
			m_Effect.SetActiveRecursively(false);
		}
		else
		{
			m_Icon.spriteName = CurKing.Icon;
			m_KingName.text = king_name;
			m_KingState.text = Helpers.instance.GetLanguageString(940103);
			m_KingState.color = Color.green;
			m_RuleLabel.color = Color.white;

			// Already expired or expiring now: shows the validity prefix followed by 0 and starts
			// no timer.
			if(CurKing.ExpireTime-Helpers.serverTime <= 0){
				m_LateTime.text = Helpers.instance.GetLanguageString(30052) + "0";//有效期：
			}else{
				// Counts down the remaining seconds while ignoring time scale, refreshing the
				// label once per interval with the rounded remaining time.
				eventtime = SmartTimer.instance.Subscribe(CurKing.ExpireTime-Helpers.serverTime,false, TimeEventType.IngoreTimeScale)
					.SetIntervalTime(1,null)
					.OnUpdate((x) => 
					          {
					m_LateTime.text = Helpers.instance.GetLanguageString(30052) + TimeUtility.TimeToChineseString(x.surplusTimeRound);
				})
					.Start();
			}

			m_RuleLabel.text = rule;
			m_RuleLabel2.text = rule2;
			m_Effect.SetActiveRecursively(true);
		}
	}

	private void NeedKingBtnCallBack(GameObject sender)
	{
		// Shows the popup; the panel click handler hides it again.
		m_Panel.SetActiveRecursively(true);
	}	

	private void CloseNeedKingPanelCallBack(GameObject sender)
	{
		m_Panel.SetActiveRecursively(false);
	}

	private void LeftBtnCallBack(GameObject sender)
	{
		// Wraps backward: 1 goes to 3, otherwise steps down, e.g. 2 goes to 1.
		if (CurInx == 1){
			CurInx = 3;
		}else{
			CurInx--;
		}
		ShowData (CurInx);
	}
	private void RightBtnCallBack(GameObject sender)
	{
		// Wraps forward: 3 goes to 1.
		if (CurInx == 3){
			CurInx = 1;
		}else{
			CurInx++;
		}
		ShowData (CurInx);
	}

}
