/*
 * Shows another player's profile from a static snapshot that UpdatePlayerInfo stores before the
 * panel opens. The PlayerInfoShow and PlayerInfoHide events drive Show and Hide. Show copies the
 * snapshot into labels, fills the equipment slots by item index and builds a PlayerModel under
 * m_model. It dresses the model from slot 1 and arms it from slot 5. Hide destroys that model. If
 * Show finds no snapshot, it calls ExitOnClick, which closes the panel.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using CommonEnum;


public class PlayerInfo : MonoBehaviour
{
	[SerializeField]
	private UILabel m_honor;										//称号
	[SerializeField]
	private UILabel m_name;											//名称
	[SerializeField]
	private UILabel m_level;										//等级
	[SerializeField]
	private UILabel m_vip;											//VIP等级
	[SerializeField]
	private UISprite m_camp;										//阵营
	[SerializeField]
	private UILabel m_pk;											//PK值
	[SerializeField]
	private UILabel m_fighting;										//战斗力
	[SerializeField]
	private UISlider m_hp;											//血条
	[SerializeField]
	private UILabel m_hpLabel;										//血量
	[SerializeField]
	private UISlider m_mp;											//魔法条
	[SerializeField]
	private UILabel m_mpLabel;										//魔法值
	[SerializeField]
	private UILabel m_phyAttact;									//物理攻击
	[SerializeField]
	private UILabel m_magicAttack;									//魔法攻击
	[SerializeField]
	private UILabel m_taoistAttack;									//道术攻击
	[SerializeField]
	private UILabel m_phyDefence;									//物理防御
	[SerializeField]
	private UILabel m_magicDefence;									//魔法防御
	[SerializeField]
	private UILabel m_hit;											//命中
	[SerializeField]
	private UILabel m_crit;											//暴击
	[SerializeField]
	private UILabel m_armor;										//护甲
	[SerializeField]
	private UILabel m_vampire;										//吸血
	[SerializeField]
	private UILabel m_attackSpeed;									//攻速
	[SerializeField]
	private UILabel m_dodge;										//闪避
	[SerializeField]
	private UILabel m_resistance;									//抗暴
	[SerializeField]
	private UILabel m_tenacity;										//韧性
	[SerializeField]
	private UILabel m_thorns;										//反弹
	[SerializeField]
	private UILabel m_moveSpeed;									//移动速度
	[SerializeField]
	private Transform m_model;										//模型
	[SerializeField]
	private PlayerEquipment[] m_equipment;							//装备

	[SerializeField]
	private UILabel m_title;										//称号

	[SerializeField]
	private int m_particleQueue = 3020;								//特效层级
	[SerializeField]
	private int m_equipmentQueue = 3015;							//装备层级



	/// <summary>
	/// Static, so it can be filled before any PlayerInfo exists and is shared by every instance;
	/// ExitOnClick sets it back to null.
	/// </summary>
	static private gs2c_rank_look g_playerInfo = null;				//玩家信息
	/// <summary>
	/// Model built by the latest Show; Hide destroys it.
	/// </summary>
	private PlayerModel m_player;


	#region unity

	/// <summary>
	/// Subscribes by method group; OnDestroy removes the same delegates so the event manager stops
	/// calling into a destroyed component.
	/// </summary>
	void Awake()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.PlayerInfoShow, Show);
		SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.PlayerInfoHide, Hide);
	}


	void OnDestroy()
	{
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.PlayerInfoShow, Show);
		SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.PlayerInfoHide, Hide);
	}

	#endregion


	#region function

	private void Show()
	{
		if(g_playerInfo != null)
		{
			m_honor.text = g_playerInfo.league_name;
			m_name.text = g_playerInfo.name;
			m_level.text = g_playerInfo.level.ToString();
			
			if(g_playerInfo.attr.vip > 0)
			{
				m_vip.text = (g_playerInfo.attr.vip >= 10 ? 0 : g_playerInfo.attr.vip).ToString();
			}
			else
			{
				m_vip.text = string.Empty;
			}
			// Places the VIP label right after the name, using the name widget's width: a name 120
			// units wide puts it at x = 120.
			m_vip.transform.localPosition = new Vector3(m_name.GetComponent<UIWidget>().localSize.x,0f,0f);
			
			m_camp.spriteName = Helpers.GetCamp(g_playerInfo.attr.camp_id);
			// Camp id 0 hides the camp sprite.
			m_camp.gameObject.SetActive(g_playerInfo.attr.camp_id != 0);
			
			m_pk.text = g_playerInfo.pk.ToString();
			m_fighting.text = g_playerInfo.fight.ToString();


			//装备
			try
			{
				//先重置
				for(int i = 0;i < m_equipment.Length;i++)
				{
					m_equipment[i].Reset();
				}
				//再设置
				for(int i = 0;i < g_playerInfo.equips.Count;i++)
				{
					item_info item = g_playerInfo.equips[i];
					// An index outside the slot array is skipped: with 10 slots, -1 and 10 are
					// ignored. If two items share an index, the later one wins.
					if(item.index >= 0 && item.index < m_equipment.Length)
					{
						m_equipment[item.index].Set(item);
					}
				}
			}
			catch(System.Exception except)
			{
				// An exception while filling slots is only logged, so the rest of Show still runs.
				UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Normal, except.ToString(), true);
			}


			if(g_playerInfo.attr != null)
			{
				m_hpLabel.text = string.Format("{0}/{1}", g_playerInfo.attr.hp, g_playerInfo.attr.hp);
				m_mpLabel.text = string.Format("{0}/{1}", g_playerInfo.attr.mp, g_playerInfo.attr.mp);

				// Attack ranges read "bottom-top", for example 120 and 180 give "120-180".
				m_phyAttact.text = string.Format("{0}-{1}", g_playerInfo.attr.phy_attack_bottom, g_playerInfo.attr.phy_attack_top);
				m_magicAttack.text = string.Format("{0}-{1}", g_playerInfo.attr.magic_attack_bottom, g_playerInfo.attr.magic_attack_top);
				m_taoistAttack.text = string.Format("{0}-{1}", g_playerInfo.attr.dow_attack_bottom, g_playerInfo.attr.dow_attack_top);
				
				m_phyDefence.text = g_playerInfo.attr.phy_defence.ToString();
				m_magicDefence.text = g_playerInfo.attr.magic_defence.ToString();
				
				m_hit.text = g_playerInfo.attr.hit.ToString();
				m_crit.text = g_playerInfo.attr.crit.ToString();
				m_armor.text = g_playerInfo.attr.crit_damage.ToString();
				m_vampire.text = g_playerInfo.attr.suck.ToString();
				m_attackSpeed.text = g_playerInfo.attr.attack_speed.ToString();
				m_dodge.text = g_playerInfo.attr.dodge.ToString();
				m_resistance.text = g_playerInfo.attr.resist.ToString();
				m_tenacity.text = g_playerInfo.attr.ductility.ToString();
				m_thorns.text = g_playerInfo.attr.rebound.ToString();
				m_moveSpeed.text = g_playerInfo.attr.speed.ToString();

				TitleDef titleDef = SingleInstance.SingleInstance<TitleDefManager>.instance.GetDataByID(g_playerInfo.attr.title);
				// An unknown title id leaves m_title with whatever text it had before.
				if(titleDef != null)
				{
					m_title.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(titleDef.m_name);
				}
			}

			Career_Type career = (Career_Type)g_playerInfo.attr.career;
			// Read after the slot loop, so these are this player's items. A missing slot or item
			// gives id 0 and level 0 below.
			item_info clothes = m_equipment.Length > 1 ? m_equipment[1].info : null;
			item_info linghts = m_equipment.Length > 5 ? m_equipment[5].info : null;
			item_info wingsItem = null;

			// SetEquipment runs right after creation, before the model's Start, which reads the
			// stored ids. Parenting to m_model matters because the model later copies its parent's
			// layer.
			m_player = UnityCommon.GameUnitCreater.CreateGameUnit<PlayerModel>();
			if(m_player != null)
			{
				m_player.SetEquipment(career, Sex_Type.Male, 
				                                  clothes == null ? 0 : clothes.item_id,
				                                  linghts == null ? 0 : linghts.item_id,
				                                  linghts == null ? 0 : linghts.strong_level,
				                                  wingsItem == null ? 0 : wingsItem.item_id,
				                                  wingsItem == null ? 0 : wingsItem.strong_level);
				m_player.transform.parent = m_model;
			}
		}
		else
		{
			// With no snapshot there is nothing to show, so the panel closes at once.
			ExitOnClick();
		}
	}


	private void Hide() 
	{
		if(m_player != null)
		{
			GameObject.Destroy(m_player.gameObject);
		}
	}


	public void ExitOnClick()
	{
		// Clearing the snapshot means the next opening needs a fresh UpdatePlayerInfo, or Show
		// will close the panel again.
		g_playerInfo = null;
		SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIPlayerInfo>(PanelShowStyle.Nomal);
	}
	#endregion

	
	#region menber function

	public static void UpdatePlayerInfo(gs2c_rank_look playerInfo)
	{
		g_playerInfo = playerInfo;
	}


	/// <summary>
	/// Sets the render queue on the object's own ParticleRenderQueue and, when asked, on every
	/// child's. A renderer's sharedMaterial is changed only when its component is disabled, and
	/// since that material is shared, every object using it gets the new queue.
	/// </summary>
	public static void ChangeRenderQueue(GameObject go, int queue, bool isIncludeChild = false)
	{
		//物体本身
		ParticleRenderQueue queueObj = go.GetComponent<ParticleRenderQueue>();
		if(queueObj != null && !queueObj.enabled && queueObj.renderer != null && queueObj.renderer.sharedMaterial != null)
		{
			queueObj.renderer.sharedMaterial.renderQueue = queue;
		}

		//子物体
		if(isIncludeChild)
		{
			ParticleRenderQueue[] childQueue = go.GetComponentsInChildren<ParticleRenderQueue>();
			for(int i = 0; i < childQueue.Length; i++)
			{
				childQueue[i].renderQueue = queue;
				if(childQueue[i] != null && !childQueue[i].enabled && childQueue[i].renderer != null && childQueue[i].renderer.sharedMaterial != null)
				{
					childQueue[i].renderer.sharedMaterial.renderQueue = queue;
				}
			}
		}
	}
	#endregion
}
