/*
 * Keeps a character's on-screen state in step with server data: it loads the skin, and once the
 * mesh is ready it attaches the head-up display, navigation agent, wing and scene tint. Property
 * updates come through ChangeStates as a type code plus a long value, which is written into m_info
 * and, for the main character, mirrored into the global player data and several managers before UI
 * events fire. A StateFlag update carries a bit mask that SwitchState splits into eleven flags;
 * StateClick calls each flag's handler only when the flag turns on or off. Those handlers create
 * or destroy particle effects kept in private fields, and for the local player they start or stop
 * joystick and skill input. Subclasses supply movement, hit, death and teleport behaviour through
 * the abstract methods.
 */
using UnityEngine;
using UnityCommon;
using ProtoNetWorkMessage;
using System;
using System.Collections.Generic;
using UnityCommon.SingleInstance;
using Scene;

/// <summary>
/// 角色基类
/// </summary>
public abstract class CharacterBase : GameUnitBase<PlayerMeshControl, GamePlayerInfo>
{
    #region 变量

    /// <summary>
    /// 是否主角
    /// </summary>
    public bool mMainCharacter = false;

    /// <summary>
    /// 头顶信息,主要包括姓名,血量.VIP等
    /// </summary>
    public UIBind m_bind;

    /// <summary>
    /// 模型设定完代理
    /// </summary>
    public System.Action m_meshSetOver;

    /// <summary>
    /// 寻路Agent
    /// </summary>
    public NavMeshAgent m_agent;

    /// <summary>
    /// 角色翅膀
    /// </summary>
    public Wing m_wing;

    /// <summary>
    /// 是否麻痹状态
    /// </summary>
    public bool m_isParalysis = false;

    /// <summary>
    /// 是否中毒状态
    /// </summary>
    public bool m_isPosion = false;

    /// <summary>
    /// 是否PK状态
    /// </summary>
    public bool m_isPK = false;

    /// <summary>
    /// 是否护盾状态
    /// </summary>
    public bool m_isShield = false;

    /// <summary>
    /// 是否VIP状态
    /// </summary>
    public bool m_isVIP = false;

    /// <summary>
    /// 是否隐身状态
    /// </summary>
    public bool m_isInvisible = false;

    /// <summary>
    /// 是否队长状态
    /// </summary>
    public bool m_isTeamLeader = false;

    /// <summary>
    /// 是否攻操颜色改变状态
    /// </summary>
    public bool m_isAttackChange = false;

    /// <summary>
    /// 是否狂暴状态
    /// </summary>
    public bool m_isCrazy = false;

    /// <summary>
    /// 是否定身状态
    /// </summary>
    public bool m_isImmobilized = false;

    /// <summary>
    /// 是否沉默状态
    /// </summary>
    public bool m_isSilence = false;

    //护盾特效
    private ParticleSystemBase m_shieldEffect;

    //狂暴特效
    private ParticleSystemBase m_skillCrazyEffect;

    //麻痹特效
    private ParticleSystemBase m_paralysisEffect;

    //定身特效
    private ParticleSystemBase m_ImmobilizedEffect;

    //沉默特效
    private ParticleSystemBase m_SilenceEffect;

    #endregion

    #region 虚方法

    /// <summary>
    /// 当复活或重新进地图时,做的一些操作
    /// </summary>
    public abstract void Alive();

    /// <summary>
    /// 当服务器推动人物移动资源时
    /// </summary>
    /// <param name="casterID">施法者ID</param>
    /// <param name="targetPos">目标位置</param>
    /// <param name="skillID">技能ID</param>
    public abstract void OnPushMove(long casterID, Vector3 targetPos, int skillID);

    /// <summary>
    /// 当客户端发送移动推动人物的命令时
    /// </summary>
    /// <param name="targetPos"></param>
    /// <param name="skillID"></param>
    public abstract void OnSkillMove(Vector3 targetPos, int skillID);

    /// <summary>
    /// 当人物受到伤害时
    /// </summary>
    /// <param name="casterID">施法者ID</param>
    public abstract void OnHit(long casterID);

    /// <summary>
    /// 当死亡动画播放结束时
    /// </summary>
    /// <param name="casterID">施法者ID</param>
    public abstract void OnAnimationDead(long casterID);

    /// <summary>
    /// 显示攻击技能特效
    /// </summary>
    /// <param name="sd"></param>
    public abstract void OnShowHitEffect(SkillDef sd);

    /// <summary>
    /// 做角色死亡时的一些处理
    /// </summary>
    public abstract void OnDead(long casterID);

    /// <summary>
    /// 传送角色到目标点
    /// </summary>
    /// <param name="pos"></param>
    public abstract void Teleport(Vector3 pos);

    /// <summary>
    /// 是否显示翅膀
    /// </summary>
    public bool m_showWing = true;   
    #endregion

    /// <summary>
    /// 设定角色所在层
    /// </summary>
    protected override void Awake()
    {
        // The base setup runs first, then the object is moved to the character layer, so anything
        // that selects characters by layer can find it.
        base.Awake();
        gameObject.layer = LayerDefault.CharacterLayer;
    }

    /// <summary>
    /// 设定角色皮肤
    /// </summary>
    /// <param name="name">皮肤名字</param>
    public void SetClothes(string name)
    {
        // Loading is asynchronous; SetClothesOver is passed as the completion callback and gets
        // whether the resource loaded.
        InitResource(name, SetClothesOver);
    }

    /// <summary>
    /// 设定皮毛角色皮肤
    /// </summary>
    /// <param name="complete">设定结果</param>
    public virtual void SetClothesOver(bool complete)
    {
        // Everything that needs the loaded mesh sits inside this branch; on a failed load, only
        // the facing direction below is recorded.
        if (complete)
        {
            // Names the object after its type and ID, for example type NTYPE_PLAYER and ID 1001
            // give "NTYPE_PLAYER_1001" if the enum prints its name.
            this.name = string.Format("{0}_{1}", m_info.m_objType, m_info.m_ID);

            // The character is parented under the pool manager's root object rather than left
            // wherever it was created.
            transform.parent = Common.Pool.Unity.PoolManager.instance.root;
            // The head display is created before the wing because later property updates call
            // m_bind without checking it for null.
            CreateBindHead();

            // Animation events from the mesh are routed to OnEvent, which subclasses override; the
            // base version ignores them.
            m_meshController.AddEventListener(OnEvent);
            // Scale is uniform: m_scale 1.5 gives (1.5, 1.5, 1.5) on the mesh object only, not on
            // the character root.
            m_meshController.gameObject.transform.localScale = new Vector3(m_info.m_scale, m_info.m_scale, m_info.m_scale);

            // The wing needs m_meshController for its bone, so it is built only after the mesh has
            // loaded.
            CreateWing();
        }
        // m_dir takes the current forward vector whether or not the load succeeded.
        m_info.m_dir = transform.forward;
    }

    /// <summary>
    /// 设定动画bool参数
    /// </summary>
    /// <param name="name">参数名</param>
    /// <param name="b">参数值</param>
    public void SetAnimator(string name, bool b)
    {
        // Each animator wrapper checks the mesh controller first, because calls may arrive before
        // the skin has finished loading; until then they do nothing.
        if (m_meshController != null)
        {
            m_meshController.SetBool(name, b);
        }
    }

    /// <summary>
    /// 设定动画int参数
    /// </summary>
    /// <param name="name">参数名</param>
    /// <param name="i">参数值</param>
    public void SetAnimator(string name, int i)
    {
        if (m_meshController != null)
        {
            m_meshController.SetInt(name, i);
        }
    }

    /// <summary>
    /// 设定动画速度
    /// </summary>
    /// <param name="f">速度值</param>
    public void SetSpeed(float f)
    {
        if (m_meshController != null)
        {
            m_meshController.SetSpeed(f);
        }
    }

    /// <summary>
    /// 播放角色动画
    /// </summary>
    /// <param name="name">动画名</param>
    /// <param name="layer">动画所在层级</param>
    /// <param name="time">动画正常化时间</param>
    public void Play(string name, int layer = 0, float time = 0f)
    {
        // layer and time are passed straight through; time 0 starts the named state from its
        // beginning in normalized time.
        if (m_meshController != null)
        {
            m_meshController.Play(name, layer, time);
        }
    }

    /// <summary>
    /// 角色资源销毁
    /// </summary>
    public virtual void Destroy()
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so the
        // check stops a second Destroy call from touching a dead object; DestroyImmediate removes
        // it at once rather than at frame end.
        if (this != null && this.gameObject != null)
        {
            GameObject.DestroyImmediate(this.gameObject);
        }
    }

    /// <summary>
    /// 播放角色受击的血特效
    /// </summary>
    public void PlayHurt()
    {
        // A new "hurt_blood" effect is requested from the effect manager for every hit.
        ParticleSystemBase particle = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("hurt_blood", 1f);
        // The effect is moved to the hit bone and set to remove itself only when the particle,
        // mesh controller and hit bone all exist.
        if (particle != null && m_meshController != null && m_meshController.m_hitBone != null)
        {
            particle.gameObject.transform.position = m_meshController.m_hitBone.transform.position;
            particle.AutoRemoveByLoopOnce();
        }
    }

    /// <summary>
    /// 创建头顶上的信息
    /// </summary>
    void CreateBindHead()
    {
        // The head display comes from the pool under the key "Bind" rather than being built fresh.
        m_bind = Common.Pool.Unity.PoolManager.instance.Spawn<UIBind>("Bind");
        // Parenting to the character makes the display follow it as it moves.
        m_bind.transform.parent = this.transform;

        // The display fills its name text from m_info, so m_info has to be set before the skin
        // load finishes.
        m_bind.SetHUDName(m_info);
    }

    /// <summary>
    /// 当模型设定结束时
    /// </summary>
    protected override void MeshSetOver()
    {
        // Subscribers to m_meshSetOver are notified before the agent and tint are applied.
        if (m_meshSetOver != null)
        {
            m_meshSetOver();
        }

        // The agent is added only once; a repeated mesh load keeps the existing one.
        if (m_agent == null)
        {
            // Speed 0 and radius 0 with avoidance turned off mean the agent neither moves the
            // character on its own nor pushes or steers around other agents.
            m_agent = gameObject.AddComponent<UnityEngine.NavMeshAgent>();
            m_agent.speed = 0;
            m_agent.radius = 0f;
            m_agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
        }

        // The tint is applied only when a scene colour object exists in the scene and the mesh has
        // loaded.
        if (SceneColorInstance.instance && m_meshController != null)
        {
            // Only the first SkinnedMeshRenderer found under the mesh is tinted.
            SkinnedMeshRenderer meshRenderer = m_meshController.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if(meshRenderer != null)
            {
                // Reading .material gives this renderer its own material copy, so the colour does
                // not change other characters that share the material.
                meshRenderer.material.SetColor("_Color", SceneColorInstance.instance.m_color);
            }
        }
    }

    /// <summary>
    /// 当动画中的事件广播
    /// </summary>
    /// <param name="str"></param>
    protected virtual void OnEvent(string str)
    {

    }

    /// <summary>
    /// 角色单击操作
    /// </summary>
    public virtual void OnClick()
    {

    }

    /// <summary>
    /// 设定角色各种状态值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="data"></param>
    /// <param name="isMainCharacter"></param>
    public void ChangeStates(int type, long data, bool isMainCharacter)
    {
        // These four UI event ids are chosen once: main-character events for the local player and
        // target-player events for anyone else, then used by the cases below.
        UIEventEnum hp, mp, level, vip;
        if (!isMainCharacter)
        {
            hp = UIEventEnum.TargetPlayerHPChange;
            mp = UIEventEnum.TargetPlayerMPChange;
            level = UIEventEnum.TargetPlayerLevelChange;
            vip = UIEventEnum.TargetPlayerVipChange;
        }
        else
        {
            hp = UIEventEnum.MainPlayerHPChange;
            mp = UIEventEnum.MainPlayerMPChange;
            level = UIEventEnum.MainPlayerLevelChange;
            vip = UIEventEnum.MainPlayerVipChange;
        }

        // Cases ending in return skip the MainPlayerPropertyChange broadcast at the end of the
        // method; cases ending in break, and type codes with no case, reach it. Each (int)data
        // cast keeps only the low 32 bits of the long.
        switch ((CommonEnum.Property_Type)type)
        {
            case CommonEnum.Property_Type.Hp:
                // HP is stored and mirrored but sends no HP UI event here; only team members'
                // records and UI are refreshed, and only for the main character in a team.
                m_info.m_HP = (int)data;
                if (isMainCharacter) SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_HP = (int)data;

                if(isMainCharacter && SingleInstance.SingleInstance<TeamManager>.instance.HaveTeam())
                {
                    SingleInstance.SingleInstance<TeamManager>.instance.ChangeInfo(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID, type, data);
                    SingleInstance.SingleInstance<TeamManager>.instance.UpdateUI();
                }

                return;
            case CommonEnum.Property_Type.Mp:
                m_info.m_MP = (int)data;
                if (isMainCharacter) SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_MP = (int)data;
                // The MP event fires for the main character or for the character whose ID matches
                // the currently selected one, and sends current and maximum MP together.
                if (isMainCharacter || (SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null && m_info.m_ID == SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_ID))
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int, int>(mp, m_info.m_MP, m_info.m_maxMP);

                return;
            case CommonEnum.Property_Type.Level:
                // Level changes also recompute attack timing for players, report milestones, open
                // bag slots, check skill upgrades and suggest better equipment.
                m_info.m_level = (int)data;

                if (m_info.m_objType == OBJECT_TYPE.NTYPE_PLAYER)
                {
                    // With attackSpeed 100 at level 10: (100 + 100) * 3 + 1000 = 1600, 100 / 1600
                    // = 0.0625, so attackSpeedPer = 1 / 1.0625 ≈ 0.941 and animationSpeed =
                    // 1.0625; attackSpeed 0 gives 1 for both. The 1f makes the division
                    // floating-point.
                    m_info.m_attackSpeedPer = 1 / (1 + m_info.m_attackSpeed * 1f / (((float)m_info.m_attackSpeed + m_info.m_level * m_info.m_level) * 3 + 1000));
                    m_info.m_animationSpeed = 1 / m_info.m_attackSpeedPer;
                }
                if (isMainCharacter)
                {
                    // Retention is reported at level 5 and at every multiple of 10, with a key
                    // such as "level_20" and the level as its value.
                    if (m_info.m_level == 5 || m_info.m_level % 10 == 0)
                    {
                        SingleInstance.MonoSingleInstanceDontDestroy<AllSDKManager>.instance.SendRetention(string.Format("{0}_{1}", "level", m_info.m_level.ToString()), m_info.m_level.ToString());
                    }
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level = (int)data;
                    // Grid slots beyond 50 are counted in steps of 5: 60 slots gives index 10, so
                    // the scan starts at openBagLv[2].
                    int index = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items.CurGridNum - 50;
                    for (int i = index / 5; i < SingleInstance.SingleInstance<Helpers>.instance.openBagLv.Count; i++)
                    {
                        // One open-bag request is sent for every remaining threshold at or below
                        // the new level, so a jump past two thresholds sends two requests.
                        if ((int)data >= SingleInstance.SingleInstance<Helpers>.instance.openBagLv[i])
                        {
                            c2gs_open_bag openBag = new c2gs_open_bag();
                            SingleInstance.SingleInstance<MapServer>.instance.Send(openBag, GameCode.cmd_c2gs_open_bag);
                        }

                    }

                    // Tells the bottom reminder bar whether any skill can now be upgraded.
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Skill, SingleInstance.SingleInstance<TipsManager>.instance.HavCanSkillUp);

                    // Only bag items for this character's career are checked for newly wearable
                    // equipment.
                    ItemManager equips = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_items;
                    List<Item> itemList = equips.GetPackageCareerItem(m_info.m_career);
                    foreach (Item item in itemList)
                    {
                        // An item counts once its required level is reached and it has a nonzero
                        // equipment slot.
                        if (item.EquipLevel <= data && item.Equipment != 0)
                        {
                            Item oldItem = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMentItem(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMent(item.Equipment));
                            if (oldItem != null)
                            {


                                // A comparison tip opens only when the new item has higher
                                // Fighting, no guide is running, and the player meets the worn
                                // item's level.
                                if (oldItem.Fighting < item.Fighting && !UGuideData.instance.IsGuideIng &&  SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_level >= oldItem.EquipLevel)
                                {
                                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIEquipmentTips>(PanelShowStyle.Nomal).SetItem(oldItem, item);
                                }
                            }
                            else
                            {
                                // With nothing worn in that slot, the tip opens with just the new
                                // item and no guide check.
                                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIEquipmentTips>(PanelShowStyle.Nomal).SetItem(null, item);
                            }
                        }           
                    }
                }

                // The level event uses the same main-or-selected rule as the MP event.
                if (isMainCharacter || (SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null && m_info.m_ID == SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_ID))
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(level, m_info.m_level);
                if (isMainCharacter && SingleInstance.SingleInstance<TeamManager>.instance.HaveTeam())
                {
                    SingleInstance.SingleInstance<TeamManager>.instance.ChangeInfo(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID, type, data);
                    SingleInstance.SingleInstance<TeamManager>.instance.UpdateUI();
                }

                return;
            case CommonEnum.Property_Type.MpMax:
                // Maximum MP reuses the MP event, so the UI gets both current and maximum values.
                m_info.m_maxMP = (int)data;
                if (isMainCharacter) SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_maxMP = (int)data;
                if (isMainCharacter || (SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null && m_info.m_ID == SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_ID))
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int, int>(mp, m_info.m_MP, m_info.m_maxMP);

                return;
            case CommonEnum.Property_Type.HpMax:
                m_info.m_maxHP = (int)data;
                if (isMainCharacter) SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_maxHP = (int)data;
                // Maximum HP raises the HP event with current and maximum values, then refreshes
                // the team record for a main character in a team.
                if (isMainCharacter || (SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null && m_info.m_ID == SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_ID))
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int, int>(hp, m_info.m_HP, m_info.m_maxHP);

                if (isMainCharacter && SingleInstance.SingleInstance<TeamManager>.instance.HaveTeam())
                {
                    SingleInstance.SingleInstance<TeamManager>.instance.ChangeInfo(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID, type, data);
                    SingleInstance.SingleInstance<TeamManager>.instance.UpdateUI();
                }
                return;
            // Experience is kept only in global player data; other characters ignore it.
            case CommonEnum.Property_Type.Exp:
                if (isMainCharacter)
                {
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_exp = (int)data;
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<long>(UIEventEnum.MainPlayerExpChange, data);
                }
                return;
            // The state mask is stored globally for the main character, then SwitchState applies
            // it to this character's flags and effects.
            case CommonEnum.Property_Type.StateFlag:
                if (isMainCharacter)
                {
                    Helpers.instance.IsApptionDead = true;
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_state = (int)data;//状态
                }
                SwitchState((int)data);

                // The flag b on the ChoiceRoleData singleton is checked on a state update and
                // cleared afterwards, so the block below runs at most once per time it is set.
                if(SingleInstance.SingleInstance<ChoiceRoleData>.instance.b)
                {

                    // The dead bit test needs every bit of DEAD_STATE to be set in the new mask.
                    if (((int)data & GameDefaultSet.DEAD_STATE) == GameDefaultSet.DEAD_STATE)//死亡
                    {
                        if (MainCharacter.instance.m_control != null && MainCharacter.instance.m_control.m_fsmMachine != null)
                        {

                            CharacterState<CharacterStateType, MainCharacterController> o = MainCharacter.instance.m_control.m_fsmMachine.GetState();
                            if (o != null && o.KindOf(CharacterStateType.DEAD_STATE))
                            {
                                MainCharacterDeadState state = o as MainCharacterDeadState;
                                if (state != null)
                                {
                                    // Before sending, CommonHint.m_autoSend is set, and the send
                                    // goes through the main character's current dead state.
                                    CommonHint.m_autoSend = true;
                                    state.Send();
                                }
                            }

                        }
                    }

                    // b is cleared whether or not the dead branch ran.
                    SingleInstance.SingleInstance<ChoiceRoleData>.instance.b = false;
                }

                return;
            case CommonEnum.Property_Type.Honor:
                {
                    // The old value is read before it is overwritten so the gain can be shown.
                    int oldHonor = m_info.m_honor;  //声望改变通知现有数值
                    m_info.m_honor = (int)data;
                    if (isMainCharacter)
                    {
                        // Going from 120 to 150 gives 30, shown through language entry 90051 with
                        // a medal reminder; a loss or no change shows nothing.
                        int temp = m_info.m_honor - oldHonor;
                        if (temp > 0)
                        {
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(90051), temp));
                            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.MedalReminder);
                        }

                        SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_honor = (int)data;
                        SingleInstance.SingleInstance<CampManager>.instance.m_honor = (int)data;
                    }
                }
                return;
            case CommonEnum.Property_Type.PkState:
                // For the main character the PK state is mirrored and also cast to the PK pattern
                // enum kept in Helpers.
                m_info.m_pkState = (int)data;
                if (isMainCharacter)
                {
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_pkState = (int)data;
                    SingleInstance.SingleInstance<Helpers>.instance.MainPkModel = (MainCharacterPkPattern)m_info.m_pkState;
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.MainPlayerPKStateChange, (int)data);
                }
                return;
            case CommonEnum.Property_Type.Pk:
                m_info.m_pkValue = (int)data;
                if (isMainCharacter)
                {
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_pkValue = (int)data;

                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.MainPlayerPkValueChange, (int)data);
                }
                // The name colour follows the PK value for every character, not just the local
                // player.
                m_bind.ChangeNameColorByPkValue(m_info);
                return;
            case CommonEnum.Property_Type.Feats:
                // Feats are stored only in the camp manager, and only for the main character.
                if (isMainCharacter)
                {
                    SingleInstance.SingleInstance<CampManager>.instance.m_feats = (int)data;
                }
                break;
            case CommonEnum.Property_Type.LeagueId:

                if (isMainCharacter)
                {
                    SingleInstance.SingleInstance<GuildInfo>.instance.Leagueid = (int)data;
                }
                // Every character's display shows the league name looked up from the new ID, and a
                // guild reminder event fires for any character.
                m_bind.ChangeLeague(SingleInstance.SingleInstance<GuildInfo>.instance.GetLeagueName(data));

                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.GuildReminder);

                if (isMainCharacter && SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild && MainCharacter.instance.m_control != null && MainCharacter.instance.m_control.m_bind != null)
                {
                    // Only for the main character: when the local player leads the guild, the
                    // leader role (2) and the label are written to the main character's data.
                    // Otherwise they are written to this character's.
                    if (SingleInstance.SingleInstance<GuildInfo>.instance.m_leaderId == Helpers.playerData.m_info.m_ID)
                    {
                        Helpers.playerData.m_info.m_leagueRole = 2;
                        MainCharacter.instance.m_control.m_bind.ChangeLeague(SingleInstance.SingleInstance<GuildInfo>.instance.m_name);
                    }
                    else
                    {
                        m_info.m_leagueRole = 0;
                        m_bind.ChangeLeague(SingleInstance.SingleInstance<GuildInfo>.instance.m_name);
                    }

                }

                break;
            // The guild fund is written from any character's update, not just the main
            // character's.
            case CommonEnum.Property_Type.LeagueDevote:

                SingleInstance.SingleInstance<GuildInfo>.instance.m_fund = (int)data;

                break;
            case CommonEnum.Property_Type.MilitaryRank:

                if (isMainCharacter)
                {
                    // The military rank is passed to the camp manager only for the main character.
                    SingleInstance.SingleInstance<CampManager>.instance.SetMilitary((int)data);
                }


                break;
            case CommonEnum.Property_Type.CampID:
                // Camp is stored and shown for everyone; for the main character it also closes the
                // camp selection panel, shows message 950038 and updates camp task progress.
                m_info.m_camp = (int)data;
                m_bind.SetCamp((int)data);
                if (isMainCharacter)
                {
                    SingleInstance.SingleInstance<CampManager>.instance.m_campID = (int)data;
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_camp = (int)data;
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UISeleteCamp>(PanelShowStyle.CenterScaleBigNomal);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(950038));
                    SingleInstance.SingleInstance<TaskManager>.instance.CampProgressUpdate((int)data);
                }
                break;
            case CommonEnum.Property_Type.VipLevel:
                // The VIP level is stored and shown on the display first; the main character then
                // updates dungeon, unlock, VIP progress and activity data.
                m_info.m_vipLevel = (int)data;
                m_bind.ChangeVipLV((int)data);
                if (isMainCharacter)
                {
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel = (int)data;
                    SingleInstance.SingleInstance<CopyMapManager>.instance.VipLevelUp((int) data);

                    // A nonzero result from the unlock check is sent out as the ID of a function
                    // to unlock; 0 sends nothing.
                    int temp = SingleInstance.SingleInstance<UnlockFunctionManager>.instance.CheckSpecialUnlock();
                    if (!temp.Equals(0))
                    {
                        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.UnLock_Function, temp);
                    }
                    SingleInstance.SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.Refresh_VipProgess);

                    SingleInstance.SingleInstance<VIPHelper>.instance.VipChange((int) data);
                    SingleInstance.SingleInstance<ActivityManager>.instance.CheckByVip((int) data);
                }

                // The VIP event follows the same main-or-selected rule as the other stat events.
                if (isMainCharacter || (SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter != null && m_info.m_ID == SingleInstance.SingleInstance<GameGlobalData>.instance.m_seleteChatacter.m_info.m_ID))
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(vip, m_info.m_vipLevel);
                break;
            case CommonEnum.Property_Type.TotalTreasure:

                if (isMainCharacter)
                {
                    // The total is stored only for the main character and refreshes the VIP
                    // progress display.
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_totalGold = (int)data;
                    SingleInstance.SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent(VIPBroadcast.Refresh_VipProgess);
                }
                break;
            case CommonEnum.Property_Type.Speed:

                if (isMainCharacter)
                {
                    // The server value is in hundredths: 350 becomes a speed of 3.5. Other
                    // characters' speed is left unchanged.
                    m_info.m_speed = (int) data*0.01f;
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_speed = m_info.m_speed;
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<PlayerData>(
                        UIEventEnum.MainPlayerPropertyChange, SingleInstance.SingleInstance<GameGlobalData>.instance.playerData);
                }
                break;
            case CommonEnum.Property_Type.Wing:
                if (isMainCharacter)
                {
                    // The main character's wing ID is mirrored and checked against activities;
                    // every character then rebuilds its wing below.
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_wings = (int) data;
                    SingleInstance.SingleInstance<ActivityManager>.instance.CheckByWing((int)data);
                }
                m_info.m_wings = (int) data;
                
                // CreateWing rebuilds when the new id is not 0. Setting wings to 0 removes any
                // existing wing.
                CreateWing();
                break;
            case CommonEnum.Property_Type.CopyMapDamage:

                if (isMainCharacter)
                {
                    // Dungeon damage is stored on the guild singleton and the count refreshed, for
                    // the main character only.
                    SingleInstance.SingleInstance<GuildInfo>.instance.m_currentDamage = (int)data;
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_RefreshNumber);
                }
                break;
            case CommonEnum.Property_Type.TitleId:
                // The title is stored and shown on the head display for every character.
                m_info.m_titleID = (int)data;
                m_bind.SetTitle((int)data);
                if (isMainCharacter)
                {
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_titleID = (int)data;
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.UpdateMineTitle);
                }
                break;
            case CommonEnum.Property_Type.EquipStart:
                // The weapon star value is stored before the mesh controller refreshes the weapon
                // texture, which reads from it.
                m_info.m_weaponStart = (int) data;
                m_meshController.ChangeWeaponTexture();
                break;
            case CommonEnum.Property_Type.LeagueRole:
                // Updates that concern the local player are skipped here; other characters get the
                // new role and redraw their league label.
                if (Helpers.playerData.m_info.m_ID != m_info.m_ID)
                {
                    m_info.m_leagueRole = (int) data;
                    m_bind.ChangeLeague(m_info.m_leagueName);
                }
                break;
        }

        // Reached only by the break cases and by unknown type codes.
        if (isMainCharacter)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<PlayerData>(UIEventEnum.MainPlayerPropertyChange, SingleInstance.SingleInstance<GameGlobalData>.instance.playerData);
        }
    }

    /// <summary>
    /// 切换角色状态
    /// </summary>
    /// <param name="state"></param>
    public virtual void SwitchState(int state)
    {
        // The mask is stored first so handlers that read m_info.m_state see the new value.
        m_info.m_state = state;

        // Each call checks one bit of the mask against its cached bool, so handlers fire only when
        // that flag actually changes.
        StateClick(state, GameDefaultSet.PARALYSIS_STATE, ref m_isParalysis, Paralysis);

        StateClick(state, GameDefaultSet.SHIELD_STATE, ref m_isShield, Shield);

        StateClick(state, GameDefaultSet.VIP_STATE, ref m_isVIP, VIP);

        StateClick(state, GameDefaultSet.PK_STATE, ref m_isPK, PK);

        StateClick(state, GameDefaultSet.POISON_STATE, ref m_isPosion, Posion);
       
        StateClick(state, GameDefaultSet.TEAMLEADER_STATE, ref m_isTeamLeader, TeamLeader);

        StateClick(state, GameDefaultSet.INVISIBLE_STATE, ref m_isInvisible, Invisible);

        StateClick(state, GameDefaultSet.ATTACK_COLORCHANGE_STATE, ref m_isAttackChange, AttackColorChange);

        StateClick(state, GameDefaultSet.SKILL_CRAZY, ref m_isCrazy, SkillCrazy);

        StateClick(state, GameDefaultSet.IMMOBILIZED, ref m_isImmobilized, Immobilized);

        StateClick(state, GameDefaultSet.SILENCE, ref m_isSilence, Silence);
    }

    /// <summary>
    /// 其他类型的属性改变
    /// </summary>
    /// <param name="ef"></param>
    /// <param name="casterID"></param>
    /// <param name="skillID"></param>
    public virtual void OtherEffect(role_effect_info ef, long casterID, int skillID)
    {
        // The effect type and amount are shown as a hit number when a head display exists;
        // casterID and skillID are not used here.
        if (m_bind != null)
        {
            m_bind.ShowHitNum(ef.effect_type, ef.data);
        }
    
       
    }

    /// <summary>
    /// 显示翅膀
    /// </summary>
    public void CreateWing()
    {
        // With m_showWing false and a nonzero ID, neither branch runs, so an existing wing stays
        // as it is.
        if (m_showWing && m_info.m_wings != 0)
        {
            WingDef def = SingleInstance.SingleInstance<WingDefManager>.instance.GetDataByID(m_info.m_wings);
            // An unknown wing ID returns early and leaves the current wing in place.
            if (def == null)
            {
                return;
            }

            if (m_wing != null)
            {
                // The old wing is destroyed only after the definition lookup has succeeded.
                GameObject.DestroyImmediate(m_wing.gameObject);
            }
            // A new Wing unit is created for each rebuild, and its resource name is set from the
            // definition's mesh name.
            m_wing = UnityCommon.GameUnitCreater.CreateGameUnit<Wing>();

            m_wing.m_resourceName = def.m_meshName;

            // The wing bone is used when the mesh has one; otherwise the wing hangs from the
            // character root.
            if (m_meshController.m_wingBone != null)
            {
                m_wing.transform.parent = m_meshController.m_wingBone.transform;
            }
            else
            {
                m_wing.transform.parent = this.transform;
            }
            m_wing.transform.localPosition = Vector3.zero;
            // The wing is placed at its parent's origin and turned 90 degrees about X.
            m_wing.transform.localRotation = Quaternion.Euler(90, 0, 0);
        }
        else if (m_info.m_wings == 0 && m_wing != null)
        {
            // Destroying the wing and clearing the field stops a later call from using the
            // destroyed object.
            GameObject.DestroyImmediate(m_wing.gameObject);
            m_wing = null;
        }
    }

    #region 状态改变方法

    /// <summary>
    /// 麻痹状态改变
    /// </summary>
    /// <param name="b"></param>
    protected virtual void Paralysis(bool b)
    {
        // Paralysis plays a particle locked to the character, changes the shader on every skinned
        // mesh, and for the local player blocks joystick and skill input.
        if (b)
        {
            m_paralysisEffect = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("buff_mabi", 1f);
            if (m_paralysisEffect != null)
            {
                m_paralysisEffect.LockMesh(gameObject);
            }

            // Passing true also includes inactive renderers, so hidden parts get the same shader.
            SkinnedMeshRenderer[] skinMeshRender = m_meshController.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            if (skinMeshRender.Length > 0)
            {
                for (int i = 0; i < skinMeshRender.Length; i++)
                {
                    skinMeshRender[i].material.shader = Shader.Find("Custom/imageTest");
                }
            }

            // Input is blocked only when this character's ID matches the main character's.
            if (MainCharacter.instance.m_control.m_info.m_ID == this.m_info.m_ID)
            {
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.StopJoyControl);
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.StopSkillControl);
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent<bool>(SceneEventEnum.PosionControl, true);
            }

        }
        else
        {
            // Ending paralysis destroys the effect, puts back the "Custom/SelfLightDoubleSize"
            // shader, and releases input for the local player.
            if (m_paralysisEffect != null)
            {
                GameObject.DestroyImmediate(m_paralysisEffect.gameObject);
                m_paralysisEffect = null;
            }

            SkinnedMeshRenderer[] skinMeshRender = m_meshController.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            if (skinMeshRender.Length > 0)
            {
                for (int i = 0; i < skinMeshRender.Length; i++)
                {
                    skinMeshRender[i].material.shader = Shader.Find("Custom/SelfLightDoubleSize");
                }
            }

            if (MainCharacter.instance.m_control.m_info.m_ID == this.m_info.m_ID)
            {
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.StartJoyControl);
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.StartSkillControl);
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent<bool>(SceneEventEnum.PosionControl, false);
            }
        }
    }

    /// <summary>
    /// 中毒状态
    /// </summary>
    /// <param name="b"></param>
    protected virtual void Posion(bool b)
    {
        
    }

    /// <summary>
    /// pk
    /// </summary>
    /// <param name="b"></param>
    protected virtual void PK(bool b)
    {

    }

    /// <summary>
    /// VIP
    /// </summary>
    /// <param name="b"></param>
    protected virtual void VIP(bool b)
    {

    }

    /// <summary>
    /// 护盾
    /// </summary>
    /// <param name="b"></param>
    protected virtual void Shield(bool b)
    {
        // The shield effect is created when the bit turns on and destroyed when it turns off;
        // StateClick makes sure it is not created twice in a row.
        if (b)
        {
            m_shieldEffect = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("fs_gyd_l", 1f);
            if (m_shieldEffect != null)
            {
                m_shieldEffect.LockMesh(gameObject);
            }
        }
        else
        {
            // Clearing the field after destroying lets a later Shield(false) do nothing.
            if (m_shieldEffect != null)
            {
                GameObject.DestroyImmediate(m_shieldEffect.gameObject);
                m_shieldEffect = null;
            }
        }
    }

    /// <summary>
    /// 队长
    /// </summary>
    /// <param name="b"></param>
    protected virtual void TeamLeader(bool b)
    {
        
    }

    /// <summary>
    /// 角色隐身
    /// </summary>
    /// <param name="b"></param>
    protected virtual void Invisible(bool b)
    {

    }

    /// <summary>
    /// 攻操变色
    /// </summary>
    /// <param name="b"></param>
    protected virtual void AttackColorChange(bool b)
    {

    }

    /// <summary>
    /// 技能狂暴
    /// </summary>
    /// <param name="b"></param>
    protected virtual void SkillCrazy(bool b)
    {
        // The crazy effect follows the same pattern as the shield, with its own field.
        if (b)
        {
            m_skillCrazyEffect = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("zs_kbsh", 1f);
            if (m_skillCrazyEffect != null)
            {
                m_skillCrazyEffect.LockMesh(gameObject);
            }
        }
        else
        {
            if (m_skillCrazyEffect != null)
            {
                GameObject.DestroyImmediate(m_skillCrazyEffect.gameObject);
                m_skillCrazyEffect = null;
            }
        }
    }

    /// <summary>
    /// 定身效果
    /// </summary>
    /// <param name="b"></param>
    protected virtual void Immobilized(bool b)
    {
        // While immobilized, the local player loses joystick control but keeps skill control.
        if (b)
        {
            m_ImmobilizedEffect = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("buff_jingu", 1f);
            if (m_ImmobilizedEffect != null)
            {
                m_ImmobilizedEffect.LockMesh(gameObject);
            }

            // The start checks the ID against Helpers.playerData, while the end below checks it
            // against MainCharacter.
            if(Helpers.playerData.m_info.m_ID == this.m_info.m_ID)
            {
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.StopJoyControl);
            }
        }
        else
        {
            if (m_ImmobilizedEffect != null)
            {
                GameObject.DestroyImmediate(m_ImmobilizedEffect.gameObject);
                m_ImmobilizedEffect = null;
            }

            if (MainCharacter.instance.m_control.m_info.m_ID == this.m_info.m_ID)
            {
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.StartJoyControl);
            }
        }
    }

    /// <summary>
    /// 沉默效果
    /// </summary>
    /// <param name="b"></param>
    protected virtual void Silence(bool b)
    {
        // Silence blocks only skill input for the local player; movement is untouched.
        if (b)
        {
            m_SilenceEffect = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>("buff_chenmo", 1f);
            if (m_SilenceEffect != null)
            {
                m_SilenceEffect.LockMesh(gameObject);
            }

            // The main character's ID is compared with this character's before skill control is
            // stopped.
            if (MainCharacter.instance.m_control.m_info.m_ID == this.m_info.m_ID)
            {
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.StopSkillControl);
            }
        }
        else
        {
            if (m_SilenceEffect != null)
            {
                GameObject.DestroyImmediate(m_SilenceEffect.gameObject);
                m_SilenceEffect = null;
            }

            if (MainCharacter.instance.m_control.m_info.m_ID == this.m_info.m_ID)
            {
                SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.StartSkillControl);
            }
        }
    }

    #endregion

    /// <summary>
    /// 关闭所有状态效果
    /// </summary>
    public void CloseAllStateEffect()
    {
        // Calls the poison, shield and crazy handlers with false; the base poison handler has an
        // empty body, and the other two destroy their effects if present.
        Posion(false);
        Shield(false);
        SkillCrazy(false);
        m_info.m_state = m_info.m_state ^ GameDefaultSet.POISON_STATE;
        m_info.m_state = m_info.m_state ^ GameDefaultSet.SHIELD_STATE;
    }

    /// <summary>
    /// 根据state，执行多种状态改变的代理
    /// </summary>
    /// <param name="state"></param>
    /// <param name="def"></param>
    /// <param name="b"></param>
    /// <param name="action"></param>
    private void StateClick(int state, int def, ref bool b, Action<bool> action)
    {
        // The flag counts as on only when every bit of def is set in state; for example state
        // 0b0110 with def 0b0100 is on.
        if ((state & def) == def)
        {
            // The handler runs only on a change: off to on calls it with true, on to off with
            // false, and an unchanged flag only rewrites the bool.
            if (!b) action.Invoke(true);
            b = true;
        }
        else
        {
            if (b) action.Invoke(false);
            b = false;
        }
    }

    /// <summary>
    /// 简单显示当前的伤害增减伤值
    /// </summary>
    /// <param name="damage"></param>
    public void OnShowDamage(int damage, bool IsMainCharacter)
    {
        // The damage value and the main-character flag are passed to the head display, and nothing
        // is shown when no display exists.
        if (m_bind != null)
        {
            m_bind.ShowHitNum(damage, IsMainCharacter);
        }
    }
}
