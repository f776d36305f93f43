/*
 * Drives the main screen's player head panel: portrait, name, level, VIP level, fight value, PK
 * state picker and VIP reward reminder. Awake subscribes to UI events and OnDestroy removes the
 * same handlers. Start reads the main character's info once to fill the panel and hooks up clicks.
 * After that, events push changes, and some of them go back out to other managers. PK states are
 * numbered from 1, and state n maps to m_stateModel[n - 1].
 */
using System;
using UnityEngine;
using UnityCommon.DebugTools;

public class MainHeadInfo : MonoBehaviour
{
	[SerializeField]
	private UISprite m_head;
	[SerializeField]
	private UILabel m_name;
	[SerializeField]
	private UILabel m_level;
	[SerializeField]
	private UILabel m_vip;
	[SerializeField]
	private UILabel m_fightValue;
	[SerializeField]
	private UISprite m_stateValue;
	[SerializeField]
	private GameObject m_stateChose;
	[SerializeField]
	private GameObject[] m_stateModel;
	[SerializeField]
	private GameObject m_statecurrent;
	[SerializeField]
	private GameObject m_vipReminder;

	/// <summary>
	/// Copied from the main character in InitMainInfo; m_currentLevel is compared with incoming
	/// level events so effects run only on a real change.
	/// </summary>
	private int m_currentHp;
	private int m_currentMp;
	private int m_currentLevel;
	private int m_maxHp;
	private int m_maxMp;
	private int m_vipLevel;

	private CharacterBase m_mainPlayer;

	private void Awake()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainHeadLevelInfoChange, ChangeLevelInfo);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainPlayerFightingChange, ChangeFightValue);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainPlayerPKStateChange, StateChangeEvent);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.MainHeadVipLvChange, ChangeVip);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.VipReminder, VipReminder);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.StateSet, StateShowSet);
	}

	private void Start()
	{
		// Places this panel in the UI root's top-left anchor before the player data is read.
		SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(this.gameObject, UIAnchorEnum.TopLeft);
#region 主界面获取主角
		// An exception anywhere in this block is only logged, and the click handlers after the
		// failing line are then never attached.
		try
		{
			m_mainPlayer = SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control;
			InitMainInfo();
			for (int i = 0; i < m_stateModel.Length; i++)
			{
				// Uses assignment rather than +=, so any earlier click handler on these rows is
				// replaced.
				UIEventListener.Get(m_stateModel[i]).onClick = StateChoseModel;
			}
			UIEventListener.Get(m_head.gameObject).onClick += OpenMainCharacter;
			UIEventListener.Get(m_stateValue.transform.parent.gameObject).onClick += OpenStateChose;
			VipReminder();
		}
		catch (Exception e)
		{
			DebugHelper.LogError(DebugTypeEnum.UI, "MainPlayer is null, error :" + e.Data);
		}
#endregion
	}

	private void OnDestroy()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainHeadLevelInfoChange, ChangeLevelInfo);
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainPlayerFightingChange, ChangeFightValue);
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainPlayerPKStateChange, StateChangeEvent);
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.MainHeadVipLvChange, ChangeVip);
		UIEventListener.Get(m_head.gameObject).onClick -= OpenMainCharacter;
		UIEventListener.Get(m_stateValue.transform.parent.gameObject).onClick -= OpenStateChose;
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.VipReminder, VipReminder);
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.StateSet, StateShowSet);
	}

	private void StateShowSet(bool bShow)
	{
		// The rows shown depend only on the current map type; the same three-way split is repeated
		// in OpenStateChose.
		switch (SceneHelper.s_currentMapType)
		{
			case CommonEnum.Map_Type.KungFu:
				StateRefresh(false, false, true, true, false);
				break;
			case CommonEnum.Map_Type.Feast:
			case CommonEnum.Map_Type.SandCityWar:
			case CommonEnum.Map_Type.TeamTower:
				// On these maps the picker is hidden instead of being rebuilt.
				m_stateChose.SetActive(false);
				break;
			default:
				StateRefresh(true, true, true, true, true);
				break;
		}
	}

	private void ChangeLevelInfo(int _nowLevel)
	{
		// Repeated events for the same level do nothing.
		if (m_currentLevel != _nowLevel)
		{
			// The level-up effect is attached to the main character at local origin and removed
			// after 2 seconds.
			var effect = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("shenji_buff", 1);
			effect.transform.parent = MainCharacter.instance.m_control.transform;
			effect.transform.localScale = Vector3.one;
			effect.transform.localPosition = Vector3.zero;
			effect.AutoRemoveByTime(2f);
			AudioPlayHelper.PlaySFX(2000);

			// Publishes the experience needed at the new level, if a definition exists, so other
			// views can resize their bars.
			PlayerExpDef def = SingleInstance.SingleInstance<PlayerExpDefManager>.instance.GetDataByID(_nowLevel);
			if (def != null)
			{
				SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.MainPlayerMaxExpChange, def.m_exp);
			}
			// The old level is stored before m_currentLevel is overwritten, because ChangeLevel
			// reads the field, not its argument.
			SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_lastLevel = m_currentLevel;
			m_currentLevel = _nowLevel;
			ChangeLevel(m_currentLevel);
			// Task and activity managers recheck their unlock conditions for the new level, and
			// the medal reminder is refreshed.
			SingleInstance.SingleInstance<TaskManager>.instance.CheckByUpgrade(_nowLevel);
			SingleInstance.SingleInstance<ActivityManager>.instance.CheckByUpgrade(_nowLevel);
			SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MedalReminder);
		}
	}

	private void InitMainInfo()
	{
		m_maxHp = m_mainPlayer.m_info.m_maxHP;
		m_maxMp = m_mainPlayer.m_info.m_maxMP;
		m_currentHp = m_mainPlayer.m_info.m_HP;
		m_currentMp = m_mainPlayer.m_info.m_MP;
		m_currentLevel = m_mainPlayer.m_info.m_level;
		m_vipLevel = m_mainPlayer.m_info.m_vipLevel;
		m_fightValue.text = m_mainPlayer.m_info.m_fightIngcapacity.ToString();

		// Only the row whose number (index + 1) equals the player's PK state gets the
		// current-state marker and its sprite name.
		for (int i = 0; i < m_stateModel.Length; i++)
		{
			if (m_mainPlayer.m_info.m_pkState.Equals(i + 1))
			{
				m_statecurrent.transform.parent = m_stateModel[i].transform;
				m_statecurrent.transform.localScale = Vector3.one;
				m_statecurrent.transform.localPosition = new Vector3(150, 0, 0);
				m_stateValue.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetPkStateString(m_mainPlayer.m_info.m_pkState);
			}
		}

		// Career 1 and 2 each get their own portrait and offset; any other value falls through to
		// the third.
		if (Helpers.playerInfo.m_career.Equals(1))
		{
			m_head.spriteName = "icon_zhanshitouxiang";
			m_head.transform.localPosition = new Vector3(0, 17, 0);
		}
		else if (Helpers.playerInfo.m_career.Equals(2))
		{
			m_head.spriteName = "icon_fashitouxiang";
			m_head.transform.localPosition = new Vector3(5.7f, 8.1f, 0);
		}
		else
		{
			m_head.spriteName = "icon_daoshitouxiang";
			m_head.transform.localPosition = new Vector3(-18.9f, 30.3f, 0);
		}

		// Resizes the sprite to its native pixel size after the portrait has been switched.
		m_head.MakePixelPerfect();
		m_name.text = m_mainPlayer.m_info.m_name;
		// m_currentLevel has just been set above, which ChangeLevel depends on.
		ChangeLevel(m_currentLevel);
		ChangeVip(m_vipLevel);
	}

	private void ChangeLevel(int _nowLevel)
	{
		// The label shows the stored m_currentLevel, so callers set that field before calling.
		m_level.text = m_currentLevel.ToString();
	}

	private void ChangeVip(int _nowVip)
	{
		m_vipLevel = _nowVip;
		m_vip.text = m_vipLevel.ToString();
	}

	private void ChangeFightValue(int _fight)
	{
		m_fightValue.text = _fight.ToString();
	}

	private void StateRefresh(params bool[] args)
	{
		// Each true argument shows the matching row and stacks it 60 units below the previous one.
		// With five rows and (false, false, true, true, false), rows 2 and 3 sit at y 4.2 and
		// -55.8, and the background becomes 20 + 60 × 2 = 140 high.
		int count = 0;
		for (int i = 0; i < m_stateModel.Length; i++)
		{
			// Rows beyond the end of the argument list are hidden.
			if (i < args.Length && args[i])
			{
				m_stateModel[i].SetActive(true);
				m_stateModel[i].transform.localPosition = new Vector3(-82f, 4.2f - 60 * count++, 0);
			}
			else
			{
				m_stateModel[i].SetActive(false);
			}
		}

		var pannelBg = m_stateChose.transform.FindChild("back").GetComponent<UISprite>();
		pannelBg.height = 20 + 60 * count;
	}

	public void OpenStateChose(GameObject sender)
	{
		// Below the new-player protection level a message is shown and the picker stays closed.
		if (SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_level < Helpers.globalVariable.m_newProtectLevel)
		{
			SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(901071));
			return;
		}
		switch (SceneHelper.s_currentMapType)
		{
			case CommonEnum.Map_Type.KungFu:
				StateRefresh(false, false, true, true, false);
				break;
			case CommonEnum.Map_Type.Feast:
			case CommonEnum.Map_Type.SandCityWar:
			case CommonEnum.Map_Type.TeamTower:
				// These maps do not allow changing PK state, so only a message is shown.
				SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70347));
				return;
			default:
				StateRefresh(true, true, true, true, true);
				break;
		}
		// Toggles the picker, so the same call opens it or closes it.
		m_stateChose.SetActive(!m_stateChose.activeSelf);
	}

	private void OpenMainCharacter(GameObject sender)
	{
        // Opening the character panel is blocked on FightLand maps.
        if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.FightLand)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(800015));
            return;
        }
		AudioPlayHelper.PlaySFX(4001);
		// Signals the bottom buttons event with true and no callback before the character panel
		// opens on its attribute page.
		SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, true , null);
		SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMainCharacter>(PanelShowStyle.CenterScaleBigNomal).ShowAttribute();
	}

	public void VipBtnCallBack()
	{ 
		// Clears the UI manager's state before the VIP panel opens on its privilege view.
		SingleInstance.SingleInstance<UIManager>.instance.ClearState();
		SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIVipPrepaid>(PanelShowStyle.Nomal).ShowVIPPanel(VIPShowType.Privilege);
	}

	public void StateChoseModel(GameObject sender)
	{
		// The clicked row's index + 1 becomes the requested state; for example, the third row
		// requests state 3.
		int _pkState = 1;
		for (int i = 0; i < m_stateModel.Length; i++)
		{
			if (sender.Equals(m_stateModel[i]))
			{
				_pkState = i + 1;
				// State 3 needs guild membership, so without a guild only a message is shown and
				// nothing is sent.
				if (_pkState.Equals(3) && !SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild)
				{
					SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930131));
					return;
				}
				ProtoNetWorkMessage.c2gs_change_pk_state request = new ProtoNetWorkMessage.c2gs_change_pk_state();
				request.pk_state = _pkState;
				SingleInstance.SingleInstance<MapServer>.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_change_pk_state);
				// The server is asked to change state; the panel updates later, when
				// MainPlayerPKStateChange arrives. This call then toggles the picker closed.
				OpenStateChose(null);
			}
		}
	}

	private void StateChangeEvent(int state)
	{
		// Moves the marker the same way InitMainInfo does, but for the state sent by the event.
		for (int i = 0; i < m_stateModel.Length; i++)
		{
			if (state.Equals(i + 1))
			{
				m_statecurrent.transform.parent = m_stateModel[i].transform;
				m_statecurrent.transform.localScale = Vector3.one;
				m_statecurrent.transform.localPosition = new Vector3(150, 0, 0);
				m_stateValue.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetPkStateString(state);
			}
		}
	}

	private void VipReminder()
	{
		bool state = false;
		var vips = SingleInstance.SingleInstance<VIPHelper>.instance.Datas;
		// Checks each VIP level from 1 up to the player's own. The dot shows when any of them has
		// a daily reward ready and the helper's DailyGet flag is false.
		for (int i = 1; i <= Helpers.playerData.m_vipLevel; i++)
		{
			if (vips[i].dailyState == VipAwardState_Type.CanGet && !SingleInstance.SingleInstance<VIPHelper>.instance.DailyGet)
			{
				state = true;
				break;
			}
		}
		// SetActive is called only when the visible state would actually change.
		if (m_vipReminder != null && m_vipReminder.activeSelf != state)
		{
			m_vipReminder.SetActive(state);
		}
	}
}
