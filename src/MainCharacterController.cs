/*
 * Drives the locally controlled player character. Input and game events arrive through handlers
 * registered in Awake, and each handler checks the current and pending states of m_fsmMachine
 * before queuing a new state with NextState. FixedUpdate then steps the machine together with the
 * auto-play helper. m_dead and the DEAD_STATE checks together gate most handlers, so a death that
 * has been reported but whose dead state has not started still blocks moves, skills and hits.
 * Skill casts go through FindTarget, which may pick the nearest monster, fall back to self, or
 * start an auto-approach and refuse the cast. Mesh swaps rebuild the model through InitResource
 * callbacks, and the remaining overrides recolour renderers or place hit effects.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityCommon;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;
using RoleAutoAction;
using Scene;
using GameSpace;

public class MainCharacterController : CharacterBase
{
    /// <summary>
    /// Scratch vector that Move reuses to turn two-axis stick input into a ground-plane direction;
    /// Stop zeroes it.
    /// </summary>
    private Vector3 m_dir = new Vector3();

    public MainCharacterMachine m_fsmMachine;

    /// <summary>
    /// Pending task scheduled by OnDead; OnAnimationDead removes it so the timer does not queue the
    /// dead state again when death is reached another way.
    /// </summary>
    private TimeTask m_deadTask = null;

    /// <summary>
    /// Set as soon as death is reported, before the dead FSM state begins; Alive clears it again.
    /// </summary>
    public bool m_dead = false;

    string PosioneffectName = "ds_zhongdu";

    /// <summary>
    /// Last selected player that a PK warning was shown for in Skill, so casting at the same target
    /// does not repeat the message.
    /// </summary>
    CharacterBase old_target;
    
    ParticleSystemBase effect;

    bool bIsFindAttack = false;

    /// <summary>
    /// Last skill and slot passed to Skill, so AutoFindAttack can re-issue the cast; FindTarget
    /// also reads the skill for its approach distance.
    /// </summary>
    Skill mCurrentSkillDef = null;
    int mCurrentIndex = -1;

    protected override void Awake()
    {
        DebugHelper.Log(DebugTypeEnum.Main_Create, "创建主角", true);
        base.Awake();
        // m_info is filled before SwitchStateWhenStart reads its saved state flags, and the FSM
        // must already exist because that call may queue the dead state.
        m_info = new GamePlayerInfo();
        m_fsmMachine = new MainCharacterMachine();
        m_info.SetInfo(GameGlobalData.instance.playerData.m_info);
        SwitchStateWhenStart(m_info.m_state);
        this.gameObject.transform.position = GameGlobalData.instance.playerData.m_info.m_pos;
        m_dir = new Vector3();
        m_dead = false;

        // A kinematic body with no gravity is never moved by physics; position is written directly
        // here and in Teleport.
        Rigidbody body = this.gameObject.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.isKinematic = true;

        this.gameObject.AddComponent<BoxCollider>();
        // Every subscription made here is removed in Destroy, so a new handler needs a matching
        // removal there.
        UIEventManager.instance.AddEvent(UIEventEnum.MainPlayerClotheChange,ChangeModelMesh);
        UIEventManager.instance.AddEvent(UIEventEnum.MainPlayerWeaponChange, ChangeWeaponMesh);
        GameEventManager.instance.AddEvent(GameEventEnum.Auto_Attack, AutoFindAttack);
        UIEventManager.instance.AddEvent<Vector3>(UIEventEnum.ControlKey_Move, Move);
        UIEventManager.instance.AddEvent(UIEventEnum.ControlKey_Stop, Stop);
        GameEventManager.instance.AddEvent<Skill, int>(GameEventEnum.Use_Skill, Skill);
    }

    void Start()
    {
        // Without a saved model name the starting clothes depend on career; a career outside these
        // three cases gets no SetClothes call.
        if (m_info.m_modelName == null || m_info.m_modelName.Equals(string.Empty))
        {
            switch (m_info.m_career)
            {
                case (int)CommonEnum.Career_Type.Warrior:
                    SetClothes(CONST.ZSINIT_MODEL);
                    break;

                case (int)CommonEnum.Career_Type.Master:
                    SetClothes(CONST.FSINIT_MODEL);
                    break;

                case (int)CommonEnum.Career_Type.Doctor:
                    SetClothes(CONST.DSINIT_MODEL);
                    break;
            }
        }
        else
        {
            SetClothes(m_info.m_modelName);
        }

        // The halo is parented at the root's origin so it follows the character, and its type
        // comes from the career value.
        CharacterHalo halo = GameUnitCreater.CreateGameUnit<CharacterHalo>();
        halo.m_type = (CommonEnum.Career_Type)m_info.m_career;
        halo.transform.parent = this.transform;
        halo.transform.localPosition = Vector3.zero;
    }

   public override void SetClothesOver(bool complete)
    {
        base.SetClothesOver(complete);
        // After a successful load the weapon is attached with the strength and quality of the
        // equipped weapon slot, both 0 when nothing is equipped; for example EquipStart 3 and
        // EquipQuality 2 give quality 3 + 2*10 = 23.
        if(complete)
        {
            ItemDef item = ItemDefManager.instance.GetDataByID(m_info.m_weaponConfigID);
            EquipMent equip = GameGlobalData.instance.playerData.m_equips.GetEquipMent(CommonEnum.EquipPart.Weapon);
            int str = 0;
            int quality = 0;
            if (equip != null && equip.m_Item != null)
            {
                // int.Parse throws a FormatException when StrongLevel is not a plain integer.
                str = int.Parse(equip.m_Item.StrongLevel);
                quality = equip.m_Item.EquipStart + equip.m_Item.EquipQuality*10;
            }
            
            if (item != null)
            {
                m_meshController.SetWeapon(item.m_equipMesh, str, quality);
            }
            //没有换装了 放在此处
            if (m_isAttackChange)
            {
                m_bind.ChangeNameColorByAttack(m_isAttackChange);
            }
        }
    }

    public override void Destroy()
    {
        // Each handler added in Awake is unsubscribed before base cleanup, so the singleton
        // managers stop calling into this object.
        UIEventManager.instance.RemoveEvent<Vector3>(UIEventEnum.ControlKey_Move, Move);
        UIEventManager.instance.RemoveEvent(UIEventEnum.ControlKey_Stop, Stop);
        GameEventManager.instance.RemoveEvent<Skill,int>(GameEventEnum.Use_Skill, Skill);

        UIEventManager.instance.RemoveEvent(UIEventEnum.MainPlayerClotheChange, ChangeModelMesh);
        UIEventManager.instance.RemoveEvent(UIEventEnum.MainPlayerWeaponChange, ChangeWeaponMesh);
        GameEventManager.instance.RemoveEvent(GameEventEnum.Auto_Attack, AutoFindAttack);
        base.Destroy();
    }

    public override void OnHit(long casterID)
    {
        // A hit is ignored while dead, while a dead state is pending, or once m_dead is set;
        // otherwise it interrupts any state except an ongoing hit or skill.
        CharacterState<CharacterStateType, MainCharacterController> cur = m_fsmMachine.GetState();
        CharacterState<CharacterStateType, MainCharacterController> next = m_fsmMachine.GetNextState();
        if ((cur != null && cur.KindOf(CharacterStateType.DEAD_STATE)) ||
            (next != null && next.KindOf(CharacterStateType.DEAD_STATE)))
        {
            return;
        }
        if (m_dead)
        {
            return;
        }
        //这里修改为打断状态
        if (!cur.KindOf(CharacterStateType.HIT_STATE) && !cur.KindOf(CharacterStateType.SKILL_STATE))
        {
            m_fsmMachine.NextState(new MainCharacterHitState(0));
        }
    }

    public override void OnAnimationDead(long casterID)
    {
        // Removing the pending timer stops the dead state from being queued a second time when
        // this runs before the 4-second task fires.
        if (m_deadTask != null)
        {
            TimeTaskManager.instance.RemoveTask(m_deadTask);
        }
        m_fsmMachine.NextState(new MainCharacterDeadState(false));
        // Pickup, task processing, path following and auto-fight are all halted, so none of them
        // keeps issuing actions to the dead character.
        AutoPick.instance.Stop();
        TaskAutoProcess.instance.Stop();
        if (AutoRealize.instance.AutoMoveState)
        {
            AutoRealize.instance.StopFindWay();
        }
        if (AutoRealize.instance.AutoFightState)
        {
            AutoRealize.instance.BeginAutoFight(false);
        }
    }

    public override void OnDead(long casterID)
    {
        m_dead = true;
        // Death is recorded at once, but the dead state only starts 4 seconds later through
        // AnimationDead; m_dead blocks moves, skills and hits in the meantime.
        m_deadTask = TimeTaskManager.instance.AddTask(AnimationDead, 4.0f, null);  
    }

    void AnimationDead(object o)
    {
        // Adapter for the TimeTaskManager callback signature; the payload is ignored and caster ID
        // 0 is passed.
        OnAnimationDead(0);
    }

    public override void OnShowHitEffect(SkillDef sd)
    {
   
        // Locked effects follow m_hitBone and are left unpositioned when there is no hit bone;
        // unlocked ones are placed once, at the hit bone or else at the character root.
        if (sd != null && sd.m_recipientRes != string.Empty)
        {
            ParticleSystemBase p = EffectManager.instance.Play<ParticleSystemBase>(sd.m_recipientRes);
            if (p != null)
            {
                //判断是否使用绑定
                if (sd.m_recipientResLock == (int)CommonEnum.IsLock.IS_TO_LOCK)
                {
                    if (m_meshController.m_hitBone != null)
                    {
                        p.LockMesh(m_meshController.m_hitBone.gameObject);
                    }
                }
                else
                {
                    //判断绑点是否存在
                    if (m_meshController.m_hitBone != null)
                    {
                        p.m_transform.position = m_meshController.m_hitBone.transform.position;
                    }
                    else
                    {
                        p.m_transform.position = this.gameObject.transform.position;
                    }
                }
                // The effect removes itself after one loop, so no handle to it is kept.
                p.AutoRemoveByLoopOnce();
            }
        }
    }

    void ChangeModelMesh()
    {
        // The wing is detached first because destroying the old mesh object also destroys its
        // children; ChangeModelMeshOver re-parents it to the new mesh.
        if (m_wing != null)
        {
            m_wing.transform.parent = null;
            m_wing.transform.position = Vector3.zero;
        }
        GameObject.Destroy(this.m_meshController.gameObject);
        // m_info.m_modelName must already hold the new clothes when this event fires; the rebuild
        // finishes in the ChangeModelMeshOver callback.
        InitResource(m_info.m_modelName, ChangeModelMeshOver);
    }

    void ChangeWeaponMesh()
    {
        // Uses the same strength and quality rules as SetClothesOver; with no weapon definition an
        // empty mesh name is still sent, and IsChangeWeapon is raised only when a definition
        // exists.
        ItemDef item = ItemDefManager.instance.GetDataByID(m_info.m_weaponConfigID);
        EquipMent equip = GameGlobalData.instance.playerData.m_equips.GetEquipMent(CommonEnum.EquipPart.Weapon);
        int str = 0;
        int quality = 0;
        if (equip != null && equip.m_Item != null)
        {
            str = int.Parse(equip.m_Item.StrongLevel);
            quality = equip.m_Item.EquipStart + equip.m_Item.EquipQuality*10;
        }

        if (item != null)
        {
            m_meshController.ChangeWeaponMesh(item.m_equipMesh, 1, str, quality);
            Helpers.instance.IsChangeWeapon = true;
        }
        else
        {
            m_meshController.ChangeWeaponMesh(string.Empty, 1, str, quality);
        }
    }

    void ChangeModelMeshOver(bool complete)
    {
        if(complete)
        {
            // The new mesh starts with zero local rotation, then gets the weapon reapplied and the
            // event listener registered, because both were tied to the destroyed mesh controller.
            this.m_meshController.transform.localRotation = Quaternion.Euler(Vector3.zero);
         
            ChangeWeaponMesh();
            m_meshController.AddEventListener(OnEvent);
            if (this.m_wing != null)
            {
                // The wing attaches to the new wing bone when there is one, else to the root, and
                // is reset to the local origin with a 90-degree X rotation.
                if (m_meshController.m_wingBone != null)
                {
                    m_wing.transform.parent = m_meshController.m_wingBone.transform;
                }
                else
                {
                    m_wing.transform.parent = transform;
                }
                m_wing.transform.localPosition = Vector3.zero;
                m_wing.transform.localRotation = Quaternion.Euler(new Vector3(90.0f, 0.0f, 0.0f));
            }
        }
    }

    //call back
    public void MoveTo(Vector3 v)
    {
        // Unlike Move, the vector is stored as the facing direction unchanged, and only a current
        // dead state blocks it; m_dead and a pending dead state are not checked.
        if (m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE))
        {
            return;
        }

        if (!m_fsmMachine.GetState().KindOf(CharacterStateType.MOVE_STATE) &&
            m_fsmMachine.GetState().IsCanMove())
        {
            m_fsmMachine.NextState(new MainCharacterMoveState());
        }
        m_info.m_dir = v;
    }
    void FixedUpdate()
    {
        // Both the state machine and the auto-play helper advance at the physics rate rather than
        // once per rendered frame.
        m_fsmMachine.Update(this);
        AutoRealize.instance.FixedUpdate();
    }
    
    public void  FindNextWay()
    {
        AutoRealize.instance.FindNextWay();
    }

   public void Move(Vector3 v)
    {
        // Input is dropped during a skill, while dead, or with a dead state pending; a move state
        // is queued only when the current state allows moving, but the direction is stored either
        // way.
        if (m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE) || 
            m_fsmMachine.GetState().KindOf(CharacterStateType.SKILL_STATE) ||
           (m_fsmMachine.GetNextState() != null && m_fsmMachine.GetNextState().KindOf(CharacterStateType.DEAD_STATE)))
        {
            return;
        }

        if (m_dead)
        {
            return;
        }

        if (!m_fsmMachine.GetState().KindOf(CharacterStateType.MOVE_STATE) &&
            m_fsmMachine.GetState().IsCanMove())
        {
           m_fsmMachine.NextState(new MainCharacterMoveState());
        }

        // Stick y maps to world z on the ground plane before rotation; for example input (0.5, 1)
        // becomes (0.5, 0, 1) and is then rotated by s_controlKeyRotoation.
        m_dir.x = v.x;
        m_dir.y = 0.0f;
        m_dir.z = v.y;

        m_info.m_dir = GameDefaultSet.s_controlKeyRotoation * m_dir;
    }

    public void Stop()
    {
        //跳跃或者死亡也不允许修改状态
        if (m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE) || 
            m_fsmMachine.GetState().KindOf(CharacterStateType.SKILL_STATE))
        {
            return;
        }

        if (m_fsmMachine.GetNextState() != null && m_fsmMachine.GetNextState().KindOf(CharacterStateType.DEAD_STATE))
        {
            return;
        }

        // The direction is cleared and auto path-following stopped before the m_dead check, so a
        // stop during the death delay still ends auto-movement; pathing is left running while
        // FindMapState is set.
        m_dir = Vector3.zero;

        if (!AutoRealize.instance.FindMapState && AutoRealize.instance.AutoMoveState)
        {
            AutoRealize.instance.StopFindWay();
        }

        if (m_dead)
        {
            return;
        }

        Idle();
    }



    List<CharacterBase> targetList = new List<CharacterBase>();
    public void Skill(Skill skill, int index)
    {
        if (m_dead)
        {
            return;
        }

        // A new cast is accepted only outside a skill state and when the current state allows
        // skills; otherwise the request is ignored with no message.
        if (!m_fsmMachine.GetState().KindOf(CharacterStateType.SKILL_STATE) && 
            m_fsmMachine.GetState().IsCanSkill())
        {
            SkillDef sd = skill.GetInfo();
            
            //魔法不足
            if (sd.m_mp > m_info.m_MP)
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, "MP不足");
                return;
            }

            // The skill is stored before FindTarget because its out-of-range branch reads
            // mCurrentSkillDef for the approach distance, and AutoFindAttack later replays this
            // pair.
            mCurrentSkillDef = skill;
            mCurrentIndex = index;

            CharacterBase target;
            // A false result cancels the cast, including the case where an auto-approach toward
            // the target has just been started.
            if (!FindTarget(sd, out target))
            {
                return;
            }
            //切换角色攻击时.目标不会变,重新发起攻击还会发送出去
            if (!MainCharacter.instance.m_control.Info.m_bInSafeArea)
            {
                if (GameGlobalData.instance.m_seleteChatacter != null)
                {
                    if (GameGlobalData.instance.m_seleteChatacter.m_info.m_objType == OBJECT_TYPE.NTYPE_PLAYER &&
                        GameGlobalData.instance.m_seleteChatacter != old_target)
                    {
                        if (GameGlobalData.instance.m_seleteChatacter.Info.m_level <= 40)
                        {
                            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(901070));
                            old_target = GameGlobalData.instance.m_seleteChatacter;
                        }
                        else if (Helpers.instance.MainPkModel == MainCharacterPkPattern.PkPattern_Peace && SceneHelper.s_currentMapType != CommonEnum.Map_Type.FightLand)
                        {
                            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(320911));
                            old_target = GameGlobalData.instance.m_seleteChatacter;
                        }
                    }
               }
            }
            
            // Any other target first turns the character toward it; a self target keeps the
            // current facing, and a null target, allowed for None or friendly skills, casts with
            // target ID 0.
            if (target != null && target != MainCharacter.instance.m_control)
            {
                //攻击目标时,刷新一下当前朝向
                Vector3 direction = Vector3.Normalize(target.m_transform.position - m_transform.position);
                m_info.m_dir = direction;
                m_fsmMachine.NextState(new MainCharacterSkillState(sd, target.m_info.m_ID));
            }
            else if (target != null && target == MainCharacter.instance.m_control)
            {
                m_fsmMachine.NextState(new MainCharacterSkillState(sd, target.m_info.m_ID));
            }
            else
            {
                m_fsmMachine.NextState(new MainCharacterSkillState(sd, 0));
            }
            // Once the state is queued, the cooldown starts scaled by attack speed and
            // path-following stops; the UI gets cd times the global attack-speed factor, for
            // example cd 2 with factor 0.8 gives 1.6.
            skill.UseSucceed(m_info.m_attackSpeedPer);
            AutoRealize.instance.StopFindWay();
            UIEventManager.instance.OnEvent(UIEventEnum.SkillUse, index, sd.m_cd * GameGlobalData.instance.playerData.m_info.m_attackSpeedPer);
        }
    }


    public void Idle()
    {
        // Idle never interrupts a current or pending skill or a current dead state, and nothing is
        // queued when the character is already idle.
        if (m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE) || 
            m_fsmMachine.GetState().KindOf(CharacterStateType.SKILL_STATE) ||
            (m_fsmMachine.GetNextState() != null && m_fsmMachine.GetNextState().KindOf(CharacterStateType.SKILL_STATE)))
        {
            return;
        }
        
        if (!m_fsmMachine.GetState().KindOf(CharacterStateType.IDLE_STATE))
        {
            if (m_dead)
            {
                return;
            }
            m_fsmMachine.NextState(new MainCharacterIdleState());
        }
    }

    public void FightIdle()
    {
        // Unlike Idle, this can replace a skill state; only a current or pending death blocks it.
        if (m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE) ||
            (m_fsmMachine.GetNextState() != null && m_fsmMachine.GetNextState().KindOf(CharacterStateType.DEAD_STATE)))
        {
            return;
        }

        if (!m_fsmMachine.GetState().KindOf(CharacterStateType.FIGHT_IDLE_STATE))
        {
            if (m_dead)
            {
                return;
            }
            m_fsmMachine.NextState(new MainCharacterFightIdle());
        }
    }

    public override void Alive()
    {
        // Only a character in the dead state is revived: m_dead is cleared and pathing stopped
        // before the idle state is queued.
        if (m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE))
        {
            m_dead = false;
            AutoRealize.instance.StopFindWay();
            m_fsmMachine.NextState(new MainCharacterIdleState());
        }
    }

    public override void Teleport(Vector3 pos)
    {
        // m_agent is disabled while the position is written directly and enabled again afterwards;
        // a move state that is still current is told to teleport so its own movement ends.
        m_agent.enabled = false;
        AutoRealize.instance.StopFindWay();
        //这样会转Idle
        Idle();
        //强制中断移动
        CharacterState<CharacterStateType, MainCharacterController> state = m_fsmMachine.GetState();
        if (state.KindOf(CharacterStateType.MOVE_STATE))
        {
            MainCharacterMoveState moveState = state as MainCharacterMoveState;
            moveState.Teleport();
        }
        // The global player data, m_info and the transform are all updated, so later reads of any
        // of them agree.
        GameGlobalData.instance.playerData.m_info.m_pos = pos; //update character pos  
        m_info.m_pos = pos;
        transform.position = pos;
        m_agent.enabled = true;
    }


    protected override void MeshSetOver()
    {
        // The state already running reapplies its animation so the newly set mesh shows it.
        base.MeshSetOver();
        m_fsmMachine.GetState().ResetAnimat(this);
        mMainCharacter = true;
    }

    protected override void OnEvent(string str)
    {
        // Event strings sent by the mesh controller through the listener added in
        // ChangeModelMeshOver are handed on to the state machine.
        m_fsmMachine.OnEvent(this, str);
    }

    void ShowHit(object o)
    {
        //死掉了或者再死的状态转换中
        CharacterState<CharacterStateType, MainCharacterController> cur = m_fsmMachine.GetState();
        CharacterState<CharacterStateType, MainCharacterController> next = m_fsmMachine.GetNextState();
        if ((cur != null && cur.KindOf(CharacterStateType.DEAD_STATE)) ||
            (next != null && next.KindOf(CharacterStateType.DEAD_STATE)))
        {
            return;
        }

        //这里修改为打断状态
        if (!cur.KindOf(CharacterStateType.HIT_STATE) && !cur.KindOf(CharacterStateType.SKILL_STATE))
        {
            // Uses the same guard as OnHit but without the m_dead check; the hit state receives
            // the data value from the role_effect_info payload.
            role_effect_info info = o as role_effect_info;
            m_fsmMachine.NextState(new MainCharacterHitState(info.data));
        }
    }

    void ShowHitEffect(object o)
    {
        // Unlike OnShowHitEffect, this variant locks or places the effect on the character root
        // rather than on the hit bone.
        SkillDef sd = o as SkillDef;
        if (sd != null && sd.m_recipientRes != string.Empty)
        {
            ParticleSystemBase p = EffectManager.instance.Play<ParticleSystemBase>(sd.m_recipientRes);
            if (p != null)
            {
                if (sd.m_recipientResLock == (int)CommonEnum.IsLock.IS_TO_LOCK)
                {
                    p.LockMesh(this.gameObject);
                }
                else
                {
                    p.m_transform.position = this.gameObject.transform.position;
                }
                p.AutoRemoveByLoopOnce();
            }
        }
    }

    void ShowHitNumber(object o)
    {
        role_effect_info info = o as role_effect_info;
        //受伤头顶出飘字
        if (m_bind != null)
        {
            m_bind.ShowHitNum(info.data, true);
        }
    }

    public override void OnPushMove(long casterID, Vector3 targetPos, int skillID)
    {
        // A moving character stops sending move updates at once, and the push itself starts 0.45
        // seconds later with targetPos as the task payload.
        if (m_fsmMachine.GetState().KindOf(CharacterStateType.MOVE_STATE))
        {
            MainCharacterMoveState moveState = m_fsmMachine.GetState() as MainCharacterMoveState;
            moveState.StopSendMove();
        }
        TimeTaskManager.instance.AddTask(PushMove, 0.45f, targetPos);
    }

    void PushMove(object o)
    {
        // A death during the 0.45-second delay cancels the push.
        if (!m_dead)
        {
            m_fsmMachine.NextState(new MainCharacterPushMove((Vector3)o));
        }
    }

    public override void OnSkillMove(Vector3 targetPos, int skillID)
    {
        CharacterState<CharacterStateType, MainCharacterController> state = m_fsmMachine.GetState();
        // Skill-driven displacement is passed only to an active skill state; otherwise the target
        // position is dropped.
        if (state.KindOf(CharacterStateType.SKILL_STATE))
        {
            MainCharacterSkillState skillState = state as MainCharacterSkillState;
            skillState.SetMovePos(targetPos);
        }
    }

    public override void SwitchState(int state)
    {
        base.SwitchState(state);
    }

    public void SwitchStateWhenStart(int state)
    {
        base.SwitchState(state);
        // Only the dead bit of the saved state flags is tested; when it is set, a live character
        // enters the dead state at once, without the 4-second delay used by OnDead.
        if ((state & GameDefaultSet.DEAD_STATE) == GameDefaultSet.DEAD_STATE)
        {
            if (!m_fsmMachine.GetState().KindOf(CharacterStateType.DEAD_STATE))
            {
                // A poisoned character entering death has the scene colour written to its first
                // skinned mesh, replacing the green poison tint there.
                if (m_isPosion)
                {
                    SkinnedMeshRenderer mesh = GetComponentInChildren<SkinnedMeshRenderer>();
                    if (mesh != null)
                    {
                        mesh.material.SetColor("_Color", SceneColorInstance.instance.m_color);
                    }
                }

                m_dead = true;
                m_fsmMachine.NextState(new MainCharacterDeadState(false));
                if (AutoRealize.instance.AutoMoveState)
                {
                    AutoRealize.instance.StopFindWay();
                }
                if (AutoRealize.instance.AutoFightState)
                {
                    AutoRealize.instance.BeginAutoFight(false);
                }
            }
        }
    }

    protected override void Posion(bool b)
    {
       // Poison tints every skinned renderer green; clearing it writes the scene colour back.
       if (b)
        {
            //player must have weapon
            SkinnedMeshRenderer[] renders = GetComponentsInChildren<SkinnedMeshRenderer>();
            if (renders != null)
            {
                foreach (SkinnedMeshRenderer r in renders)
                {
                    r.material.SetColor("_Color", Color.green);
                }
            }
        }
        else
        {
            SkinnedMeshRenderer[] renders = GetComponentsInChildren<SkinnedMeshRenderer>();
            if (renders != null)
            {
                foreach (SkinnedMeshRenderer r in renders)
                {
                    r.material.SetColor("_Color", SceneColorInstance.instance.m_color);
                }
            }
        }
    }

    protected override void Invisible(bool b)
    {
        WeaponControll weaponCtr = GetComponentInChildren<WeaponControll>();
        if (b)
        {
            //自己透明化了, 应该清除之前目标
            if (GameGlobalData.instance.m_seleteChatacter == this)
            {
                GameGlobalData.instance.m_seleteChatacter = null;
                // Listeners are notified with the selection, which is now null.
                SceneEventManager.instance.OnEvent(SceneEventEnum.SeleteCharacterChange, GameGlobalData.instance.m_seleteChatacter);
            }

            SkinnedMeshRenderer[] renders = GetComponentsInChildren<SkinnedMeshRenderer>();
            if (renders != null)
            {
                // Skinned renderers and the weapon are drawn in render queue 3000, Unity's
                // transparent queue, at 20% alpha of the scene colour, and the weapon effect is
                // hidden if it was showing.
                Color c = SceneColorInstance.instance.m_color;
                foreach (SkinnedMeshRenderer r in renders)
                {
                    c.a = 0.2f;
                    r.material.renderQueue = 3000;
                    r.material.SetColor("_Color", c);
                }
            }

            if (weaponCtr != null)
            {
                Color c = SceneColorInstance.instance.m_color;
                c.a = 0.2f;
                MeshRenderer meshs = weaponCtr.GetComponent<MeshRenderer>();
                meshs.material.renderQueue = 3000;
                meshs.material.SetColor("_Color", c);
                if (weaponCtr.m_effect != null)
                {
                    if (weaponCtr.isEffect)
                    {
                        weaponCtr.m_effect.SetActive(!weaponCtr.isEffect);
                    }
                }
            }
        }
        else
        {
            // Restoring writes the scene colour back and shows the weapon effect again according
            // to isEffect.
            SkinnedMeshRenderer[] renders = GetComponentsInChildren<SkinnedMeshRenderer>();
            if (renders != null)
            {
                foreach (SkinnedMeshRenderer r in renders)
                {
                    r.material.SetColor("_Color", SceneColorInstance.instance.m_color);
                }
            }

            if (weaponCtr != null)
            {
                MeshRenderer mesh = weaponCtr.GetComponent<MeshRenderer>();
                if (mesh != null)
                {
                    mesh.material.SetColor("_Color", SceneColorInstance.instance.m_color);
                    if (weaponCtr.m_effect != null)
                    {
                        weaponCtr.m_effect.SetActive(weaponCtr.isEffect);
                    }
                }
            }
        }
    }

    protected override void AttackColorChange(bool b)
    {
        // Nothing happens until the name binding exists; SetClothesOver reapplies the state from
        // m_isAttackChange after loading.
        if (m_bind != null)
        {
            m_bind.ChangeNameColorByAttack(b);
        }
    }

    bool FindTarget(SkillDef info, out CharacterBase character)
    {
        character = null;
        // Returns whether the cast may go ahead, plus a target that may be null; None succeeds
        // with no target, and self always gives the main character.
        switch (info.m_targetType)
        {
            case (int)CommonEnum.TargetTypeEnum.None:
                return true;
            case (int)CommonEnum.TargetTypeEnum.self:
                character = MainCharacter.instance.m_control;
                return true;
            case (int)CommonEnum.TargetTypeEnum.Custom:
            case (int)CommonEnum.TargetTypeEnum.Custom_player:
                // With nothing selected, or only self, the nearest monster within m_distance - 1
                // becomes the selection; for example a skill range of 5 searches a radius of 4.
                if (GameGlobalData.instance.m_seleteChatacter == null || GameGlobalData.instance.m_seleteChatacter ==  MainCharacter.instance.m_control)
                {
                    MessageCharacterController target = MonsterManager.instance.GetNear(this.m_transform.position, (info.m_distance-1));
                    if (target != null)
                    {
                        SceneEventManager.instance.OnEvent(SceneEventEnum.SeleteCharacterChange, target);
                        GameGlobalData.instance.m_seleteChatacter = target;
                        character = GameGlobalData.instance.m_seleteChatacter;
                        return true;
                    }
                    else
                    {
                        // With no monster nearby, enemy skills fail and friendly skills go ahead
                        // with a null target; any other effect type falls through to the final
                        // false.
                        if (info.m_effectType == (int)CommonEnum.EffectTargetType.Enemy)
                        {
                            return false;
                        }
                        else if (info.m_effectType == (int)CommonEnum.EffectTargetType.Friends)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    float distance = Vector3.Distance(GameGlobalData.instance.m_seleteChatacter.m_transform.position, this.m_transform.position);
                    // The one-unit margin applies here too, so with range 5 a target 4.5 away is
                    // out of reach; players, monsters and pets then start an auto-approach at the
                    // full skill range and the cast is refused.
                    if (distance > info.m_distance - 1)
                    {
                        if ((GameGlobalData.instance.m_seleteChatacter.m_info.m_objType).Equals(OBJECT_TYPE.NTYPE_PLAYER) ||
                            (GameGlobalData.instance.m_seleteChatacter.m_info.m_objType).Equals(OBJECT_TYPE.NTYPE_MONSTER) ||
                            (GameGlobalData.instance.m_seleteChatacter.m_info.m_objType).Equals(OBJECT_TYPE.NTYPE_PET))
                        {
                            //主动移动到靠近目标
                            AutoRealize.instance.AutoAttackBySkill(mCurrentSkillDef.GetInfo().m_distance);
                            return false;
                        }
                    }
                    else
                    {
                        character = GameGlobalData.instance.m_seleteChatacter;
                        return true;
                    }
                }
                break;
            case (int)CommonEnum.TargetTypeEnum.team:
                //主角选目标,切换目标,换技能,直接用的技能目标类型是team,需判断是否组队
                if (GameGlobalData.instance.m_seleteChatacter != null && GameGlobalData.instance.m_seleteChatacter.m_info.m_objType == OBJECT_TYPE.NTYPE_PLAYER)
                {
                    if (TeamManager.instance.HaveID(GameGlobalData.instance.m_seleteChatacter.m_info.m_ID))
                    {
                        character = GameGlobalData.instance.m_seleteChatacter;
                        return true;
                    }
                    else
                    {
                        character = MainCharacter.instance.m_control;
                        return true;
                    }
                }
                else
                {
                    character = MainCharacter.instance.m_control;
                    return true;
                }
        }
        return false;
    }

    private void AutoFindAttack()
    {
        // The last requested skill is replayed only if one has been recorded; an mCurrentIndex of
        // -1 means none has been.
        if (mCurrentSkillDef != null && mCurrentIndex != -1)
        {
            Skill(mCurrentSkillDef, mCurrentIndex);
        }
    }

}
