/*
 * Displays the selected other character in a head panel anchored at the top: a portrait chosen by
 * career, the name, HP text and bar, and the level. A scene event for selection changes drives it.
 * A non-null selection fills the fields, parks a pooled red marker under that character's
 * transform and shows the panel. A null selection hides the panel and returns the marker to the
 * pool. UI events push later HP, MP, level and VIP changes into the cached fields. Clicking the
 * panel opens a four-entry action list, but only when the selection is another player.
 */
using UnityEngine;
using System;
using Scene;

public class OtherHeadInfo : MonoBehaviour
{
	[SerializeField]
	private UISprite m_head;
	[SerializeField]
	private UISprite m_hp;
	[SerializeField]
	private UILabel m_name;
	[SerializeField]
	private UILabel m_hpLabel;
	[SerializeField]
	private UILabel m_level;
    /// <summary>
    /// Cached stats of the shown character. SetSelete seeds them from the character info and the
    /// HP/MP info events overwrite them, so the HP text and bar read from these fields rather than
    /// from the method arguments.
    /// </summary>
    private int m_currentHp = 0;
    private int m_currentMp = 0;
    private int m_currentLevel = 0;

    private int m_maxHp = 0;
    private int m_maxMp = 0;
    private int m_vipLevel = 0;

    /// <summary>
    /// Pooled selection marker. At most one is held at a time: SetClickCheck moves it between
    /// targets and ClearClickCheck returns it.
    /// </summary>
    buff buff;
    private string[] str = new string[]{"newbuff_biaoji","newbuff_xuanzhong"};
    internal bool isSee = false;

    /// <summary>
    /// Subscriptions are made in Awake, before Start hides the panel, so selection and stat events
    /// still reach this component while it is inactive, and SetSelete can reactivate it.
    /// </summary>
    void Awake()
    {
		SingleInstance.SingleInstance<SceneEventManager>.instance.AddEvent<MessageCharacterController>(SceneEventEnum.SeleteCharacterChange, SeleteCharacterChange);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int, int>(UIEventEnum.OtherHeadHpInfoChange, ChangeHpInfo);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int, int>(UIEventEnum.OtherHeadMpInfoChange, ChangeMpInfo);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.OtherHeadLevelInfoChange, ChangeLevel);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.OtherHeadVipLvChange, ChangeVIPLevel);
		UIEventListener.Get(gameObject).onClick+= OpenButtonList;
	}
	void Start()
	{
		// Joins the top anchor, then starts hidden, so nothing shows until a selection arrives.
		SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.Top);
		gameObject.SetActive(false);
	}

    void OnDestroy() 
    {
		 SingleInstance.SingleInstance<SceneEventManager>.instance.RemoveEvent<MessageCharacterController>(SceneEventEnum.SeleteCharacterChange, SeleteCharacterChange);
		 SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int, int>(UIEventEnum.OtherHeadHpInfoChange, ChangeHpInfo);
		 SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int, int>(UIEventEnum.OtherHeadMpInfoChange, ChangeMpInfo);
		 SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.OtherHeadLevelInfoChange, ChangeLevel);
    }

    void OpenButtonList(GameObject go)
    {
		// Only player targets other than the local main character get the action list. Monsters,
		// an empty selection and the player's own character do nothing on click.
		if (SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null
			&& SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_objType == OBJECT_TYPE.NTYPE_PLAYER
			&&  SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter != SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control)
		{
			string[] titles = { SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950078), SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950079), SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950080), SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950081) };
			// Each callback reads the global selection when its button is pressed, not when the
			// list opens, so a selection change in between sends the action to the new target.
			// Callbacks pair by position with the four titles: See, the team invite event,
			// AddFriend and Private.
			EventDelegate.Callback[] callbacks = { delegate() { See(SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_ID); }, delegate() { SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Invite_Team); }, delegate() { AddFriend(SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_ID); }, delegate() { Private(SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info); } };
			UIButtonList ui = SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIButtonList>();
			ui.SetPos(new Vector3(-240, 400));
			ui.SetButtons(titles, callbacks);
		}
    }

    void SeleteCharacterChange(MessageCharacterController _seleteChatacter)
    {
        // A null selection means the target was cleared, so the panel hides and the marker goes
        // back to the pool.
        if (_seleteChatacter == null)
        {
            this.gameObject.SetActive(false);
			ClearClickCheck();
        }
        else
        {
            SetSelete(_seleteChatacter);
        }
    }

    void SetSelete(MessageCharacterController control)
    {
        GameCharacterInfo info = control.m_info;
        m_maxHp = info.m_maxHP;
        m_maxMp = info.m_maxMP;
        m_currentHp = info.m_HP;
        m_currentMp = info.m_MP;
        // Careers 1, 2 and 3 each get their own portrait at scale 1.07 with small position
        // offsets. Any other value falls back to the generic portrait at scale 1.
        switch (info.m_career)
        {
            case 1:
                m_head.spriteName = "icon_zhanshitouxiang2";
                m_head.transform.localPosition = new Vector3(-114f, 18f, 0f);
                m_head.transform.localScale = new Vector3(1.07f, 1.07f, 1f);
                break;

            case 2:
                m_head.spriteName = "icon_fashitouxiang2";
                m_head.transform.localPosition = new Vector3(-111f, 19f, 0f);
                m_head.transform.localScale = new Vector3(1.07f, 1.07f, 1f);
                break;

            case 3:
                m_head.spriteName = "icon_daoshitouxiang2";
                m_head.transform.localPosition = new Vector3(-114f, 18f, 0f);
                m_head.transform.localScale = new Vector3(1.07f, 1.07f, 1f);
                break;

            default:
                m_head.spriteName = "icon_feibenrentouxiang";
                m_head.transform.localPosition = new Vector3(-114f, 8f, 0f);
                m_head.transform.localScale = new Vector3(1f, 1f, 1f);
                break;
        }
        m_name.text = info.m_name;
        // The stat fields were set above, so these refresh calls read the new values. The marker
        // is attached before the panel is activated.
        ChangeHpC(info.m_HP);
        ChangeMp(info.m_MP);
        ChangeLevel(info.m_level);
		SetClickCheck(control.transform);
        this.gameObject.SetActive(true);
    }

	void SetClickCheck(Transform _parent)
	{
		// The marker is spawned only once and then reused, so switching straight from one target
		// to another reparents the same marker instead of spawning a second.
		if (buff == null)
		{
			buff = SingleInstance.SingleInstance<Common.Pool.Unity.PoolManager>.instance.Spawn<buff>("xuanzhong_red");
		}
		buff.transform.parent = _parent;
		// A zero local position centres the marker on the new parent's origin.
		buff.transform.localPosition = UnityEngine.Vector3.zero;
	}

	void ClearClickCheck()
	{
		if (buff != null)
		{
			SingleInstance.SingleInstance<Common.Pool.Unity.PoolManager>.instance.Free<buff>("xuanzhong_red",buff);
			// Nulling the field lets the next SetClickCheck spawn a fresh marker from the pool.
			buff = null;
		}
	}
	
	/// <summary>
	/// Overwrites the cached max and current HP, then redraws from those fields.
	/// </summary>
	void ChangeHpInfo(int _nowHp, int _maxHp)
    {
        if (!m_maxHp.Equals(_maxHp))
        {
            m_maxHp = _maxHp;
        }
        m_currentHp = _nowHp;
        ChangeHp(m_currentHp);
    }

    void ChangeMpInfo(int _nowMp, int _maxMp)
    {
        if (!m_maxMp.Equals(_maxMp))
        {
            m_maxMp = _maxMp;
        }
        m_currentMp = _nowMp;
        ChangeMp(m_currentMp);
    }

    void ChangeHp(int _nowHp)
    {
        // Uses the cached fields, not the argument. A max of zero shows a full bar and avoids
        // dividing by zero. The integer check also fills the bar when current is at least twice
        // the max. Example: 50 of 200 gives 50 / 200 = 0 in the check and a fill of 0.25.
        m_hpLabel.text = string.Format("{0}/{1}", m_currentHp, m_maxHp);
        if (m_maxHp == 0 || (m_currentHp / m_maxHp) > 1)
        {
            m_hp.fillAmount = 1f;
            return;
        }

        m_hp.fillAmount = (float)m_currentHp / (float)m_maxHp;
    }

    void ChangeHpC(int _nowHp)
    {
        // Same computation as ChangeHp; SetSelete calls this one.
        m_hpLabel.text = string.Format("{0}/{1}", m_currentHp, m_maxHp);
        if (m_maxHp == 0 || (m_currentHp / m_maxHp) > 1)
        {
            m_hp.fillAmount = 1f;
            return;
        }
        m_hp.fillAmount = (float)m_currentHp / (float)m_maxHp;
    }

    void ChangeMp(int _nowMp)
    {
    }

    void ChangeLevel(int _nowLevel)
    {
        m_level.text = _nowLevel.ToString();
    }
    
    void ChangeVIPLevel(int _nowLevel)
    {
        m_vipLevel = _nowLevel;
    }
    #region [function]

    void AddFriend(long playerId)
    {
        ProtoNetWorkMessage.c2gs_add_friend c2s = new ProtoNetWorkMessage.c2gs_add_friend();
        c2s.player_id = playerId;
        // Asks the map server to add the target as a friend; nothing here waits for a reply.
        SingleInstance.SingleInstance<MapServer>.instance.Send(c2s, ProtoNetWorkMessage.GameCode.cmd_c2gs_add_friend);
    }

    void Private(GamePlayerInfo info)
    {
        // Opens a private chat with the target's id, career, name, level and fighting capacity,
        // always passing the offline state.
        Helpers.PrivateChat(info.m_ID, (CommonEnum.Career_Type)info.m_career, info.m_name, info.m_level, info.m_fightIngcapacity, Online_State_Type.Offline);
    }

    void See(long playerId)
    {
        ProtoNetWorkMessage.c2gs_rank_look c2s = new ProtoNetWorkMessage.c2gs_rank_look();
        c2s.player_id = playerId;
        SingleInstance.SingleInstance<MapServer>.instance.Send(c2s, ProtoNetWorkMessage.GameCode.cmd_c2gs_rank_look);
        // Sends the rank-look request for the player, then raises the global See flag on Helpers.
        SingleInstance.SingleInstance<Helpers>.instance.See = true;
    }
    #endregion
}
