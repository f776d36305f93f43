/*
 * Drives the floating overhead display of a scene character and the loaders that attach it.
 * HUDHead shows a name coloured by object type, PK value, camp and attack state, plus VIP,
 * faction, title, camp icon, enemy marker, quest state, damage numbers and a draining monster
 * health bar. Some of its updates arrive as UIEventManager events. UIBind loads the "Bind" prefab,
 * finds its HUDHead and ground part, and passes calls through, holding the attack flag until
 * loading ends. UIPortal loads a portal label and keeps the text and position it is given before
 * loading finishes.
 */
using UnityEngine;
using System;
using SingleInstance;
using StoryCore;

/// <summary>
/// 用来控制头顶上的怪物头像
/// </summary>
public class HUDHead : MonoBehaviour
{

	#region 组件
	[SerializeField]
	private UILabel m_name;
	[SerializeField]
	private UILabel m_vip;
	[SerializeField]
	private UILabel m_facName;
	[SerializeField]
	private UISprite m_title;
	[SerializeField]
	private UILabel m_titleLabel;
	[SerializeField]
	private UISprite m_campS;
	[SerializeField]
	private HUDText m_Behit;
	[SerializeField]
	private UISprite m_hp;
	[SerializeField]
	private UISprite m_hpbed;
	[SerializeField]
	private UISprite m_State;
	[SerializeField]
	private GameObject m_Enemy;
	#endregion
	#region 
	/// <summary>
	/// Character shown by this head; SetName sets it, and SetFactionName, FixedUpdate and the
	/// damage methods read it.
	/// </summary>
	GameCharacterInfo m_currentInfo;
	/// <summary>
	/// Set by ChangeNameColorByAttack; while true, the first PK interval does not restore the
	/// normal name colour.
	/// </summary>
	bool mDebuff = false;
	#endregion

	/// <summary>
	/// Last health-bar drain task; its own end callback reads this field to remove itself.
	/// </summary>
	TimeTask task;

	void Start()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int, int>(UIEventEnum.BindMonsterHpInfoChang, ChangeHpInfo);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.BindCampState, SetCampState);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<string>(UIEventEnum.BindLeagueChange, SetFactionName);
	}

	void OnDestroy()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int, int>(UIEventEnum.BindMonsterHpInfoChang, ChangeHpInfo);
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.BindCampState, SetCampState);
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<string>(UIEventEnum.BindLeagueChange, SetFactionName);
	}

	void FixedUpdate()
	{
		// Shows the enemy marker when the character's ID is in the friend manager's enemy list.
		// The Count check skips the search when the list is empty.
		if (m_currentInfo != null && SingleInstance.SingleInstance<FriendManager>.instance.enemydata.Count > 0 && !m_Enemy.activeSelf
			&& SingleInstance.SingleInstance<FriendManager>.instance.enemydata.Find(x=>x.friendId.Equals(m_currentInfo.m_ID)) != null)
		{
			m_Enemy.SetActive(true);
		}
		// Hides the marker again once the ID is no longer in that list.
		if (m_currentInfo != null && m_Enemy.activeSelf
			&& SingleInstance.SingleInstance<FriendManager>.instance.enemydata.Find(x => x.friendId.Equals(m_currentInfo.m_ID)) == null)
		{
			m_Enemy.SetActive(false);
		}
	}

	/// <summary>
	/// 设置人物头顶上的名称
	/// </summary>
	/// <param name="name"></param>
	public void SetName(string name, GameCharacterInfo m_info)
	{
		// Resets every part before filling it. m_currentInfo is assigned before SetFactionName
		// because that method switches on its object type.
		m_Enemy.SetActive(false);
		m_name.text = name;
		m_currentInfo = m_info;
		m_campS.gameObject.SetActive (false);
		SetFactionName (m_info.m_leagueName);
		SetVIPValue ( 0);
		SetTitle (m_info.m_titleID);
		//改变名字的颜色
		switch (m_currentInfo.m_objType)
		{
		case OBJECT_TYPE.NTYPE_PLAYER:
			m_name.text = name ;

			// The local player takes its VIP level from the global player data, other players from
			// their own info.
			if (m_currentInfo.m_ID == SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID)
			{
				m_name.color = new Color(15 / 255.0f, 137 / 255.0f, 232 / 255.0f);//主角
				SetVIPValue(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel);
			}
			else
			{
				m_name.color = new Color(226 / 255.0f, 226 / 255.0f, 226 / 255.0f); //其他玩家

				SetVIPValue(m_currentInfo.m_vipLevel);
			}
			m_campS.gameObject.SetActive(true);

			SetCampState(m_currentInfo.m_camp);
			break;
		case OBJECT_TYPE.NTYPE_MONSTER://怪物
			#region Monstertype
			m_name.color = new Color(226 / 255.0f, 226 / 255.0f, 226 / 255.0f);

			MonsterPropertyDef monster = SingleInstance.SingleInstance<MonsterPropertyDefManager>.instance.GetDataByID(m_currentInfo.m_configID);
			// Any monster type not listed falls to the default colour.
			switch (monster.m_monster_type)
			{
			case CommonEnum.Monster_Type.LOW://低级怪
				m_name.color = new Color(201 / 255.0f, 202 / 255.0f, 207 / 255.0f);
				break;
			case CommonEnum.Monster_Type.Normal://普通怪
				m_name.color = new Color(9 / 255.0f, 225 / 255.0f, 39 / 255.0f);
				break;
			case CommonEnum.Monster_Type.Epic://精英
				m_name.color = new Color(232 / 255.0f, 219 / 255.0f, 15 / 255.0f);
				break;
			default://boss
				m_name.color = new Color(215 / 255.0f, 18 / 255.0f, 18 / 255.0f);
				break;
			}
			// A monster starts with a full bar; ShowHurt lowers it later.
			m_hp.fillAmount = 1.0f;
			#endregion
			break;
		case OBJECT_TYPE.NTYPE_NPC:
			break;
		case OBJECT_TYPE.NTYPE_PET:
			// Pets and unlisted types get their colour from NGUI colour markup in the text, not
			// from m_name.color.
			m_name.text = "[151ee5]" + name +"[-]";
			break;
		default:
			m_name.text = "[e2e2e2]"+ name+"[-]";
			break;
		}
		if (m_currentInfo.m_objType.Equals(OBJECT_TYPE.NTYPE_PLAYER))
		{
			ChangeNameColorByPkValue (m_info);

			// In a camp battle, a player in the other camp is shown orange when neither camp is
			// NONE. This runs after the PK colour and overrides it.
			if (m_currentInfo.m_camp != SingleInstance.SingleInstance<CampManager>.instance.m_campID
				&& m_currentInfo.m_camp != CommonEnum.CampBattle.NONE && SingleInstance.SingleInstance<CampManager>.instance.m_campID != CommonEnum.CampBattle.NONE)
			{
				m_name.color = new Color(224f/255, 90/255f, 9/255f);
			}
		}

		// The subscription that UIBind makes just before firing BindHeadName is dropped after this
		// call.
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<string, GameCharacterInfo>(UIEventEnum.BindHeadName, SetName);
	}
	public void ChangeNameColorByPkValue(GameCharacterInfo m_info)
	{
		m_currentInfo = m_info;

		// Only the first two intervals change the colour. A PK value inside interval 0 gets the
		// normal blue or grey unless mDebuff is set, and a value inside interval 1 gets red.
		// Values in any other interval keep the current colour.
		for (int i = 0; i < SingleInstance.SingleInstance<Helpers>.instance.PkValueInterval.Count; i++)
		{
			int[] j = SingleInstance.SingleInstance<Helpers>.instance.PkValueInterval[i];
			if (m_info.m_pkValue >= j[0] && m_info.m_pkValue <= j[1] && i.Equals(0))
			{
				if(!mDebuff)
				if (m_info.m_ID == SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID)
				{
					m_name.color = new Color(15 / 255.0f, 137 / 255.0f, 232 / 255.0f);//主角
				}
				else
				{
					m_name.color = new Color(226 / 255.0f, 226 / 255.0f, 226 / 255.0f); //其他玩家
				}
			}
			else if (m_info.m_pkValue >= j[0] && m_info.m_pkValue <= j[1] && i.Equals(1))
			{
				m_name.color = Color.red;
			}
		}
	}
	public void ChangeNameColorByAttack(bool b)
	{
		mDebuff = b;
		if (b)
		{
			// The attack colour and its reset apply only while the PK value is below the start of
			// interval 1, so a red PK name is left unchanged.
			if (m_currentInfo == null || (m_currentInfo != null && m_currentInfo.m_pkValue < SingleInstance.SingleInstance<Helpers>.instance.PkValueInterval[1][0]) )
			{
				m_name.color = new Color(0.58f, 0.29f, 0f,1);
			}
		}
		else
		{
			if (m_currentInfo == null || (m_currentInfo != null && m_currentInfo.m_pkValue < SingleInstance.SingleInstance<Helpers>.instance.PkValueInterval[1][0]))
			{
				if (m_currentInfo.m_ID == SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID)
				{
					m_name.color = new Color(15 / 255.0f, 137 / 255.0f, 232 / 255.0f);//主角
				}
				else
				{
					m_name.color = new Color(226 / 255.0f, 226 / 255.0f, 226 / 255.0f); //其他玩家
				
				}
			}
		}
	}
	public void ShowHurt(CommonEnum.Effect_Type type, int num)
	{
		//随机得到闪现，抢击，暴击，破击。
		string rd = new string[] { "-", "+", SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950094), SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950095), SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950096) }[UnityEngine.Random.Range(0, 5)];
		// Types not listed here show no text.
		switch (type)
		{
		case CommonEnum.Effect_Type.Rebound:
			m_Behit.Add(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950095) + "   -" + num, Color.red, 0, ShowHUDType.TOPLEFT);
			break;
		case CommonEnum.Effect_Type.Boom_Hit:
			// Monster bar: m_hp jumps to the new HP ratio and m_hpbed drains toward it. With a bed
			// at 1.0 and HP at 60 of 100, n is 0.4 and each tick removes 0.016, so 25 ticks close
			// the gap.
			if (m_currentInfo.m_objType.Equals(OBJECT_TYPE.NTYPE_MONSTER) && m_hp != null)
			{
				if (!m_hp.gameObject.activeSelf)
				{
					m_hp.gameObject.SetActive(true);
				}
				m_hp.fillAmount = (float)m_currentInfo.m_HP / (float)m_currentInfo.m_maxHP;
				float n = m_hpbed.fillAmount - m_hp.fillAmount;
				task = SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(delegate (System.Object f)
				{ 
					if(m_hp!=null)
					{
						m_hpbed.fillAmount -= n/25.0f;
					}
				}, 0.5f, 0.02f, delegate 
				{
					if (m_hp != null)
					{
						// When the bed is nearly empty the health bar object is destroyed. The
						// null checks above stop later ticks from touching it.
						if (m_hpbed.fillAmount <= 0.01)
						{
							Destroy(m_hp.gameObject);
						}
					}
					SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(task);
				}, null);
            }
			m_Behit.Add(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950005) + "-" + num, Color.yellow, 0, ShowHUDType.TOPLEFT);
			break;
		case CommonEnum.Effect_Type.Elude:
			m_Behit.Add(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950167)+"miss", Color.white, 0, ShowHUDType.TOPLEFT);
			break;
		}
	}
	/// <summary>
	/// 显示受击的数字
	/// </summary>
	public void ShowHurt(int num, bool IsMainCharacter)
	{


		// Uses the same bar-drain logic as the Effect_Type overload.
		if (m_currentInfo.m_objType.Equals(OBJECT_TYPE.NTYPE_MONSTER) && m_hp != null)
		{
			if (!m_hp.gameObject.activeSelf)
			{
				m_hp.gameObject.SetActive(true);
			}
			m_hp.fillAmount = (float)m_currentInfo.m_HP / (float)m_currentInfo.m_maxHP;
			float n = m_hpbed.fillAmount - m_hp.fillAmount;
			task=SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(delegate (System.Object f)
			{ 
				if (m_hp != null)
				{
					m_hpbed.fillAmount -= n/25.0f;
				}
			}, 0.5f, 0.02f, delegate 
			{
				if (m_hp != null)
				{
					if (m_hpbed.fillAmount <= 0.01)
					{
						Destroy(m_hp.gameObject);
					}
				}
				SingleInstance.SingleInstance<TimeTaskManager>.instance.RemoveTask(task);
			}, null);
		}
		// The number is red on the main character and white otherwise, always in the top-right
		// slot.
		if (IsMainCharacter)
		{
			m_Behit.Add("-" + num, Color.red, 0, ShowHUDType.TOPRIGHT);
		}
		else
		{
			m_Behit.Add("-" + num, Color.white, 0, ShowHUDType.TOPRIGHT);
		}

	}
	/// <summary>
	/// 显示加HP
	/// </summary>
	/// <param name="num"></param>
	public void AddHp(int num)
	{
		m_Behit.Add("+" + num, Color.green, 0, ShowHUDType.TOPLEFT);
	}
	/// <summary>
	/// 清除显示的名字
	/// </summary>
	public void ClearName()
	{
		m_name.text = string.Empty;
	}
	/// <summary>
	/// 清除所有显示的伤害值
	/// </summary>
	public void ClearHurt()
	{
		m_Behit.ClearAll();
	}
	/// <summary>
	/// 怪物血量
	/// </summary>
	/// <param name="hp"></param>
	/// <param name="maxhp"></param>
	private void ChangeHpInfo(int hp, int maxhp)
	{
		// Only a full-health update affects the bars, and it refills both at once. Other values
		// are ignored here.
		if (hp == maxhp)
		{
			m_hp.fillAmount = 1.0f;
			m_hpbed.fillAmount = 1.0f;
		}
	}

	public void SetVIPValue(int vipValue)
	{
		if (vipValue > 0)
		{
			// The number is padded to two digits, so 5 shows as "05".
			m_vip.text = string.Format("{0:D2}", vipValue);
		}
		else
		{
			m_vip.text = string.Empty;
		}

		// The VIP label sits at the left edge of the name, half the name width to the left of
		// centre.
		m_vip.transform.localPosition = new Vector3(-m_name.transform.GetComponent<UIWidget>().localSize.x / 2, 0, 0);

		// The enemy marker moves right by the VIP label width when a VIP level is shown.
		if (m_vip.text != string.Empty)
		{
			m_Enemy.transform.localPosition = new Vector3 (m_vip.GetComponent<UIWidget> ().localSize.x, 0, 0);
		}
		else
		{
			m_Enemy.transform.localPosition = Vector3.zero;
		}
	}
	public void SetCampState(int camp)
	{


		m_campS.gameObject.SetActive(true);
		// The camp icon sits at the right edge of the name. Camps other than DUSK and DAWN hide
		// it.
		m_campS.transform.localPosition = new Vector3(m_name.transform.GetComponent<UIWidget>().localSize.x / 2, 0, 0);
		if (camp == CommonEnum.CampBattle.DUSK)
			m_campS.spriteName = Helpers.SpriteName(19);
		else if (camp == CommonEnum.CampBattle.DAWN)
			m_campS.spriteName = Helpers.SpriteName(20);
		else
			m_campS.gameObject.SetActive(false);
	}
	public void SetFactionName(string facName)
	{
		if (string.IsNullOrEmpty(facName))
		{
			m_facName.text = string.Empty;
		}
		else
		{
			switch (m_currentInfo.m_objType)
			{
			case OBJECT_TYPE.NTYPE_PLAYER:
				int n = 0;
				// For the local player the league role comes from the global player data. Roles 0
				// to 2 pick a format string, and any other role uses angle brackets.
				if (Helpers.playerData.m_info.m_ID != m_currentInfo.m_ID)
					n = m_currentInfo.m_leagueRole;
				else
					n = Helpers.playerData.m_info.m_leagueRole;
				switch (n)
				{
				case 0:
					m_facName.text = string.Format(Helpers.Language(920219), facName);						
					break;
				case 1:
					m_facName.text = string.Format(Helpers.Language(920218), facName);						
					break;
				case 2:
					m_facName.text = string.Format(Helpers.Language(920217), facName);						
					break;
				default:
					m_facName.text = "<" + facName + ">";
					break;
				}	
				break;
			default:
				m_facName.text = "<" + facName + ">";
				break;
			}
            
		}
		// With no faction text, the title and its label move by the negative of the faction
		// label's position; otherwise both return to zero. SetTitle repeats this because either
		// value can change first.
		if (m_facName.text == string.Empty)
		{
			m_title.transform.localPosition = - m_facName.transform.localPosition;
			m_titleLabel.transform.localPosition = - m_facName.transform.localPosition;
		}
		else
		{
			m_title.transform.localPosition = Vector3.zero;
			m_titleLabel.transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// 设置头衔
	/// </summary>
	/// <param name="titleID"></param>
	public void SetTitle(int titleID)
	{
		TitleDef _title = SingleInstance.SingleInstance<TitleDefManager>.instance.GetDataByID(titleID);
		if (_title != null)
		{
			// A title with no icon shows its text label instead. A title with an icon shows the
			// sprite at pixel size and clears the text. An unknown ID clears both.
			if (_title.m_icon.Equals(string.Empty))
			{
				m_title.spriteName = string.Empty;
				m_titleLabel.transform.FindChild("title(label)").GetComponent<UILabel>().text = _title.m_icon_label;
			}
			else
			{
				m_title.spriteName = _title.m_icon;
				m_titleLabel.transform.FindChild("title(label)").GetComponent<UILabel>().text = string.Empty;
				m_title.MakePixelPerfect();
			}
		}
		else
		{
			m_title.spriteName = string.Empty;
			m_titleLabel.transform.FindChild("title(label)").GetComponent<UILabel>().text = string.Empty;
		}
		if (m_facName.text == string.Empty)
		{
			m_title.transform.localPosition = - m_facName.transform.localPosition;
			m_titleLabel.transform.localPosition = - m_facName.transform.localPosition;
		}
		else
		{
			m_title.transform.localPosition = Vector3.zero;
			m_titleLabel.transform.localPosition = Vector3.zero;
		}
	}
	public void SetState(CommonEnum.NPC_State_Type state)
	{
		// Only the four listed quest states show an icon; any other state hides it.
		switch(state)
		{
		case CommonEnum.NPC_State_Type.MainFeeder_CanReceived: m_State.spriteName = Helpers.SpriteName(4); m_State.gameObject.SetActive(true); break; 
		case CommonEnum.NPC_State_Type.MainFeeder_Completed: m_State.spriteName = Helpers.SpriteName(5); m_State.gameObject.SetActive(true); break; 
		case CommonEnum.NPC_State_Type.Daily_CanReceived: m_State.spriteName = Helpers.SpriteName(6); m_State.gameObject.SetActive(true); break; 
		case CommonEnum.NPC_State_Type.Daily_Completed: m_State.spriteName =Helpers.SpriteName(7); m_State.gameObject.SetActive(true); break; 
		default:  m_State.gameObject.SetActive(false);break;
		}
	}
}


/// <summary>
/// Loads the Bind prefab and forwards calls to its HUDHead. Most forwarding methods need loading to
/// have finished.
/// </summary>
public class UIBind : GameUnitBase
{
	private const string Name = "Bind";
	private Transform m_clone;
	private HUDHead m_head;
	private GameObject m_down;
	private GameCharacterInfo m_info;
	private const float START_HIGHT = 2.3f;
	protected System.Action m_action;
	/// <summary>
	/// Holds an attack-colour request made before m_head exists, so it can be applied after
	/// loading.
	/// </summary>
	bool bf = false;

	void Start()
	{
		name = Name;
		InitResource(Name, InitmeshOver);
	}
	void OnDestroy()
	{

	}
	void InitmeshOver(bool isok)
	{
		if (isok)
		{
			try
			{
				// The clone is scaled to 0.01 to fit the world. The head sits under "Up/HUDHead"
				// and the ground part under "Down".
				m_clone = transform.FindChild("Bind(Clone)");
				m_clone.localScale = new Vector3(0.01f, 0.01f, 0.01f);
				m_head = m_clone.FindChild("Up/HUDHead").GetComponent<HUDHead>();
				m_down = m_clone.FindChild("Down").gameObject;
				// SetName is registered and then triggered at once through BindHeadName.
				// SetHUDName must have been called first, because m_info is read here. Any failure
				// lands in the catch and is logged.
				SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<string, GameCharacterInfo>(UIEventEnum.BindHeadName, m_head.SetName);
				// Applies the buffered attack flag and then clears it.
				if (bf)
				{
					m_head.ChangeNameColorByAttack(bf);
					bf = !bf;
				}
				SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string, GameCharacterInfo>(UIEventEnum.BindHeadName, m_info.m_name, m_info);
				// Raises the display by START_HIGHT plus the character's own name offset.
				transform.localPosition = new Vector3(0, (START_HIGHT + m_info.m_nameoffset), 0);
				// The ground part is moved under this object's parent, placed at its origin and
				// rotated -90 degrees on X.
				m_down.transform.parent = transform.parent.transform;
				m_down.transform.localPosition = Vector3.zero;
				m_down.transform.localRotation = Quaternion.Euler(new Vector3(-90, 0, 0));
			}
			catch (Exception e)
			{
				UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Game, string.Format("UIBind init error: {0}", e.Message), true);
			}
			// Runs the callback set by SetAction after a successful load, even if the setup above
			// threw.
			if (m_action != null)
				m_action();
		}
	}
	/// <summary>
	/// 绑定这个组件名称信息
	/// </summary>
	/// <param name="info"></param>
	public void SetHUDName(GameCharacterInfo info)
	{
		m_info = info;
	}
	/// <summary>
	/// 显示受击数字
	/// </summary>
	/// <param name="num"></param>
	/// <param name="IsMainCharacter"></param>
	public void ShowHitNum(int num, bool IsMainCharacter)
	{
		if (m_head != null)
		{
			m_head.ShowHurt(num, IsMainCharacter);
		}
	}
	/// <summary>
	/// 显示加血
	/// </summary>
	/// <param name="num"></param>
	public void AddHp(int num)
	{
		if (m_head != null)
		{
			m_head.AddHp(num);
		}
	}
	public void ShowHitNum(int type, int num)
	{
		if (m_head != null)
		{
			m_head.ShowHurt((CommonEnum.Effect_Type)type, num);
		}
	}
	public void ChangeNameColorByPkValue(GameCharacterInfo info)
	{
		m_head.ChangeNameColorByPkValue(info);
	}
	/// <summary>
	/// 改变阵营（公会）信息
	/// </summary>
	/// <param name="n"></param>
	public void ChangeLeague(string n)
	{
		m_head.SetFactionName(n);
	}
	/// <summary>
	/// 改变vip等级
	/// </summary>
	/// <param name="value"></param>
	public void ChangeVipLV(int value)
	{
		m_head.SetVIPValue(value);
	}
	/// <summary>
	/// 改变战场阵营
	/// </summary>
	/// <param name="campId"></param>
	public void SetCamp(int campId)
	{
		m_head.SetCampState(campId);
	}
	/// <summary>
	/// 改变称号
	/// </summary>
	/// <param name="_id"></param>
	public void SetTitle(int _id)
	{
		m_head.SetTitle(_id);
	}
	public void ChangeNameColorByAttack(bool b)
	{
		// Before loading, only the last value is kept.
		if (m_head != null)
			m_head.ChangeNameColorByAttack(b);
		else
			bf = b;
	}
	public void Clear()
	{
		// Does nothing before loading.
		if (m_head == null)
			return;
		m_head.ClearName();
		m_head.ClearHurt();
		m_down.SetActive(false);
	}
	public void SetEnable(bool b)
	{
		m_down.SetActive(b);
		m_head.gameObject.SetActive(b);
	}
	public void SetAction(System.Action action)
	{
		m_action = action;
	}
	public void SetState(CommonEnum.NPC_State_Type state)
	{
		if (m_head != null)
			m_head.SetState(state);
	}

}

public class UIPortal : GameUnitBase
{
	/// <summary>
	/// Text and position requested before loading are kept in LabelText and Pos. Vector3.one marks
	/// "no position", so a request for exactly (1,1,1) is not applied after loading.
	/// </summary>
	private string Name = "UIPortal";

	private string LabelText = string.Empty;
	private Vector3 Pos = Vector3.one;

	[SerializeField]
	protected UILabel label;
	void Start()
	{
		name = Name;
		InitResource(Name, InitResourcesOver);
	}
	void InitResourcesOver(bool b)
	{
		if (b)
		{
			// Moves under the pool root's "Set [UIProtal]" child, then scales the clone and adds a
			// billboard.
			transform.parent = SingleInstance.SingleInstance<Common.Pool.Unity.PoolManager>.instance.root.FindChild("Set [UIProtal]").transform;
			GameObject _cloneUI = transform.FindChild("UIPortal(Clone)").gameObject;
			_cloneUI.transform.localScale = new Vector3(0.0127f, 0.0127f, 0.0127f);
			_cloneUI.AddComponent<NcBillboard>();
			label = transform.FindChild("UIPortal(Clone)/name").GetComponent<UILabel>();
			if (LabelText != string.Empty)
			{
				label.text = LabelText;
			}
			if (Pos != Vector3.one)
			{
				transform.localPosition = Pos;
			}
			gameObject.AddComponent<UnityEngine.NavMeshAgent>();
			Destroy(gameObject.GetComponent<UnityEngine.NavMeshAgent>());
			// Raises the portal by 2 units after any buffered position has been applied.
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 2, transform.localPosition.z);
		}
	}
	public void SetLabel( string _label, Vector3 _pos )
	{
		// Before loading, label is null, so the values are stored for InitResourcesOver to apply.
		if (label == null)
		{
			LabelText = _label;
		}
		else
		{
			label.text = _label;
		}
		if (label == null)
		{
			Pos = _pos;
		}
		else
		{
			transform.localPosition = _pos;
		}
	}
}
