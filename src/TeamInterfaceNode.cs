/*
 * Drives one team-panel row showing a member's name, HP, level, career portrait and buff, and
 * offers an action menu when the row is clicked. The owner fills the row through SetID and the
 * other Set methods. On click, the stored ID is compared with the main character and the team
 * leader to pick one menu option, which opens a button list anchored at m_buttonListPos.
 */
using UnityEngine;
using System;
using CommonEnum;

public class TeamInterFaceNode : MonoBehaviour {
    private int m_index = 0;
	private long m_ID = 0;
    [SerializeField]
    UILabel m_name;
	[SerializeField]
	UILabel m_hp;
	[SerializeField]
	UILabel m_lv;
	[SerializeField]
	UISprite m_spriteHP;
	[SerializeField]
	UnityEngine.GameObject m_buttonListPos;
	[SerializeField]
	UISprite m_head;
	[SerializeField]
	UIBuffNode m_buff;

	void Awake(){
		UIEventListener.Get (this.gameObject).onClick += Click;
		// The object name must be "Member" followed by an integer (for example "Member2" gives 2),
		// or int.Parse throws.
		m_index = int.Parse (this.name.Replace ("Member", string.Empty));
	}

	void Click(UnityEngine.GameObject go){
		string[] strs;
		EventDelegate.Callback[] callbacks;
		// Clicking your own row offers leaving the team; only the label differs for leader and
		// non-leader.
		if (this.m_ID == SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_ID) {
			if (SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_ID == SingleInstance.SingleInstance<TeamManager>.instance.m_leaderID) {
					strs = new string[]{SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString (950083)};
					callbacks = new EventDelegate.Callback[] { () => {
						SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent (UIEventEnum.Leave_Team);
					} };
			} else {
					strs = new string[]{SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString (950084)};
					callbacks = new EventDelegate.Callback[] { () => {
						SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent (UIEventEnum.Leave_Team);
					} };
			}

		} else {
			// On another member's row, only the leader gets a kick option; everyone else gets no
			// menu.
			if (SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_ID == SingleInstance.SingleInstance<TeamManager>.instance.m_leaderID) {
					strs = new string[]{SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString (950085)};
					callbacks = new EventDelegate.Callback[] { () => {
						// The lambda reads m_ID when the button is pressed, so a later SetID
						// changes which member is kicked.
						SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<long> (UIEventEnum.Kick_Member, m_ID);
					} };

			} else {
					return;
			}
		}
        UIButtonList list = SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIButtonList> (PanelShowStyle.Nomal);
		list.SetButtons (strs, callbacks);
		// Parenting and then zeroing the local position places the list exactly at the anchor.
		list.transform.parent = this.m_buttonListPos.transform;
		list.transform.localPosition = Vector3.zero;
	}

	public void SetName(string name)
	{
		this.m_name.text = name;
	}

	public void SetHP(int hp,int max)
	{
		this.m_hp.text = string.Format ("{0}/{1}", hp, max);
		// For example, 30 of 120 HP gives a fill of 0.25.
		this.m_spriteHP.fillAmount = hp*1.0f / max;
	}

	public void SetID(long ID)
	{
		this.m_ID = ID;
	}

	public void SetLV(int lv)
	{
		this.m_lv.text = lv.ToString();
	}

	public void SetHead(CommonEnum.Career_Type career)
	{
		// Other careers leave the previous sprite in place.
		switch (career){
		case CommonEnum.Career_Type.Master:
				this.m_head.spriteName = "icon_fashitouxiang2";
			break;
		case CommonEnum.Career_Type.Warrior:
				this.m_head.spriteName = "icon_zhanshitouxiang2";
			break;
		case CommonEnum.Career_Type.Taoist:
				this.m_head.spriteName = "icon_daoshitouxiang2";
			break;
		}
	}

	public void SetBuff(Buff buff)
	{
		if (this.m_buff != null) {
			if (buff != null) {
				this.m_buff.SetBuff (buff);
			}
			// A null buff hides the node without clearing its old contents.
			this.m_buff.gameObject.SetActive (buff != null);
		}
	}
}
