/*
 * Defines three states for the locally controlled character, each driven by a state machine
 * through Enter, per-frame Update, animation OnEvent strings and Release, with animator changes
 * mirrored onto the wing when one exists. The move state advances the character along its
 * direction on the NavMesh and reports its position to the map server when it turns or at
 * intervals. It also announces safe-area transitions. The push state slides the character to a
 * fixed point while blocking input. The skill state sends the skill use, times the end of the
 * skill, spawns the effect on a cast event and reports hits to SkillUseCheckManager, keyed by the
 * send time.
 */
using SingleInstance;
using ProtoNetWorkMessage;
using Scene;
using UnityEngine;
using GameSpace;

public class MainCharacterMoveState : CharacterState<CharacterStateType, MainCharacterController>
{
    Vector3 m_dir;
    TimeCounter m_counter;
    Vector3 m_perDir;
    Quaternion NewQu = Quaternion.identity;
    /// <summary>
    /// Set by StopSendMove; only this class writes it and nothing clears it, so this state object's
    /// move and stop messages stay suppressed from then on.
    /// </summary>
    bool m_isStop;
    /// <summary>
    /// Set by Teleport; besides suppressing messages it freezes movement in Update for the rest of
    /// this state.
    /// </summary>
    bool m_bTeleport;

    public MainCharacterMoveState()
    {
    }

    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.MOVE_STATE;
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.MOVE_STATE;
    }

    public override void Enter(MainCharacterController data)
    {
        m_dir = Vector3.zero;
        data.Play("move", 0);



        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("move", true);
        }

        // Fresh counter so the periodic resend in Update measures from entry.
        m_counter = new TimeCounter();

        // Reports the starting position at once; this also sets m_perDir, the reference for the
        // turn check.
        SendMoveMessage(data);
    }

    public override void Update(MainCharacterController data)
    {
        if (SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_isChangingMap)
        {
            return;
        }
        if (m_bTeleport)
        {
            return;
        }

        // The frame step is direction times speed times frame time, e.g. speed 5 over 0.02 s along
        // a unit direction moves 0.1 units.
        Vector3 moveDir = data.m_info.m_dir * data.m_info.m_speed * Time.deltaTime;
        data.m_info.m_pos = data.gameObject.transform.position + moveDir;

        // Facing uses only the horizontal part of the direction, so a vertical or zero direction
        // leaves rotation unchanged.
        Vector3 tempdir = new Vector3(data.m_info.m_dir.normalized.x, 0, data.m_info.m_dir.normalized.z);
        if (!data.m_info.m_dir.normalized.Equals(Vector3.zero) && tempdir != Vector3.zero)
        {
            NewQu = Quaternion.LookRotation(tempdir);
            // Covers 35% of the remaining angle each frame, easing the turn over several frames.
            data.gameObject.transform.rotation = Quaternion.Slerp(data.gameObject.transform.rotation, NewQu, 0.35f);
        }

        NavMeshHit hit;
        // If the straight path to the new point crosses a NavMesh boundary, stop at the hit point
        // nudged 0.1 units inward along the edge normal.
        if (NavMesh.Raycast(data.gameObject.transform.position, data.m_info.m_pos, out hit, 255))
        {
            data.m_info.m_pos = hit.position + hit.normal * 0.1f;
        }
        if (NavMesh.FindClosestEdge(data.m_info.m_pos, out hit, 255) && hit.distance < 0.1f)
        {
            data.m_info.m_pos = data.m_info.m_pos + hit.normal * (0.1f - hit.distance);
        }
        data.gameObject.transform.position = data.m_info.m_pos;

        float angle = Vector3.Angle(m_perDir, data.m_info.m_dir);
        // A turn of more than 30 degrees from the last sent direction triggers an immediate send.
        if (angle > 30)
        {
            SendMoveMessage(data);
            m_counter.AddStartTime(0.25f);
        }

        // Otherwise a resend happens whenever more than 0.4 has passed on the counter, so the
        // server keeps getting updates while the character moves straight.
        if (m_counter.GetPassTime() > 0.4f)
        {
            SendMoveMessage(data);
            m_counter.AddStartTime(0.4f);
        }

        if (m_dir != data.m_info.m_dir)
        {
            m_dir = data.m_info.m_dir;
        }

        SafeAreaXmlConfig safe = SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapData.Get<SafeAreaXmlConfig>();
        if (safe != null)
        {
            // Safe-area rects are 2D, so world x and z become rect x and y: position (12, 3, 40)
            // is tested as (12, 40).
            Vector3 dd = data.m_info.m_pos;
            dd.y = dd.z;
            dd.z = 0;
            bool s = false;
            foreach (SafeAreaInfo or in safe.data)
            {

                if (or.m_rect.Contains(dd))
                {
                    s = true;
                    break;
                }
            }

            // Messages fire only when membership changes; the stored flag prevents a repeat every
            // frame.
            if (data.m_info.m_bInSafeArea != s)
            {
                if (s)
                {
                    // One language string is shown on entering a safe area and another on leaving.
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950039));
                }
                else
                {
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950040));
                }
                data.m_info.m_bInSafeArea = s;

            }
        }
    }

    public override void Release(MainCharacterController data)
    {
        data.SetAnimator("move", false);

        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("move", false);
        }

        // Tells the server where the character stopped, subject to the same suppression checks as
        // move messages.
        SendStopMessage(data);
    }

    public override void OnEvent(MainCharacterController machine, string data)
    {
        // Substring match, so any event name containing this word plays the sound effect.
        if (data.Contains("Sound"))
        {
            AudioPlayHelper.PlaySFX(2310);
        }
    }

    public override void ResetAnimat(MainCharacterController data)
    {
        data.SetAnimator("move", true);

        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("move", true);
        }
    }

    public override bool IsCanMove()
    {
        return true;
    }

    public override bool IsCanSkill()
    {
        return true;
    }

    public void StopSendMove()
    {
        m_isStop = true;
    }

    public void Teleport()
    {
        m_bTeleport = true;
    }

    private void SendMoveMessage(MainCharacterController data)
    {
        if (m_isStop)
        {
            return;
        }

        if (m_bTeleport)
        {
            return;
        }

        if (SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_isChangingMap)
        {
            return;
        }

        // Recorded before sending so the 30-degree turn check in Update compares against what the
        // server last received.
        m_perDir = data.m_info.m_dir;

        c2gs_player_move move = new c2gs_player_move();
        // World coordinates go out as integers scaled by 100000 and truncated, with world z as
        // pos_y: x 12.3456789 is sent as 1234567.
        move.pos_x = (int)(data.m_info.m_pos.x * 100000);
        move.pos_y = (int)(data.m_info.m_pos.z * 100000);
        move.pos_z = 0;
        move.time = SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime;

        // Predicted point is position plus direction times speed, one second of travel at current
        // speed, stamped 500 after the current server time.
        Vector3 v = data.m_info.m_pos + (data.m_info.m_dir * data.m_info.m_speed);

        pre_pos_info info = new pre_pos_info();

        info.x = (int)(v.x * 100000);
        info.y = (int)(v.z * 100000);
        info.z = 0;
        info.time = move.time + 500;

        move.pos_infos = info;

        move.map_data_id = SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID;

        // Keeps the global player data position in step with what was sent.
        SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_pos = data.m_info.m_pos;

        SingleInstance.SingleInstance<MapServer>.instance.Send(move, GameCode.cmd_c2gs_player_move);
    }

    private void SendStopMessage(MainCharacterController data)
    {
        if (m_isStop)
        {
            return;
        }
        if (m_bTeleport)
        {
            return;
        }

        if (SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_isChangingMap)
        {
            return;
        }
        c2gs_player_stop_move move = new c2gs_player_stop_move();
        move.pos_x = (int)(data.m_info.m_pos.x * 100000);
        move.pos_y = (int)(data.m_info.m_pos.z * 100000);
        move.pos_z = 0;
        move.map_data_id = SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID;
        move.time = SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime;

        SingleInstance.SingleInstance<MapServer>.instance.Send(move, GameCode.cmd_c2gs_player_stop_move);
    }
}

/// <summary>
/// Slides the character from its current spot to a fixed target with the hit animation; movement
/// and skills are blocked while it runs.
/// </summary>
class MainCharacterPushMove : CharacterState<CharacterStateType, MainCharacterController>
{
    Vector3 m_targetPos;
    Vector3 m_startPos;
    float m_time;
    TimeCounter m_count;

    public MainCharacterPushMove(Vector3 targetPos)
        : base()
    {
        m_targetPos = targetPos;
    }

    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.PUSH_MOVE_STATE;
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.PUSH_MOVE_STATE;
    }



    public override void Enter(MainCharacterController data)
    {
        m_count = new TimeCounter();
        m_startPos = data.m_transform.position;
        // The target takes the start height so the slide stays level.
        m_targetPos.y = m_startPos.y;

        data.SetAnimator("hit", true);

        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("hit", true);
        }

    }

    public override void Update(MainCharacterController data)
    {
        // The square root of elapsed time over 0.4 eases out: after 0.1 the character is halfway,
        // and Lerp clamps once 0.4 has passed, holding it at the target.
        float percent = Mathf.Sqrt(m_count.GetPassTime() / 0.4f);
        Vector3 pos = Vector3.Lerp(m_startPos, m_targetPos, percent);
        data.m_info.m_pos = pos;
        data.m_transform.position = pos;
        // Faces back toward the starting point throughout the slide.
        data.m_transform.LookAt(m_startPos);
    }

    public override void Release(MainCharacterController data)
    {
        data.SetAnimator("hit", false);

        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("hit", false);
        }
        // Snaps to the target so the final position is exact even if the state is left before 0.4
        // elapsed.
        data.m_info.m_pos = m_targetPos;
        data.m_transform.position = m_targetPos;
        data.m_transform.LookAt(m_startPos);
    }

    public override void OnEvent(MainCharacterController machine, string data)
    {
        // HitOver ends the state by requesting idle, then clears the hit flag on both animators.
        if (data == "HitOver")
        {
            machine.Idle();
            machine.SetAnimator("hit", false);
            if (machine.m_wing != null)
            {
                machine.m_wing.SetAnimator("hit", false);
            }
        }
    }

    public override void ResetAnimat(MainCharacterController data)
    {
        
    }

    public override bool IsCanMove()
    {
        return false;
    }

    public override bool IsCanSkill()
    {
        return false;
    }
}

public class MainCharacterSkillState : CharacterState<CharacterStateType, MainCharacterController>
{
    /// <summary>
    /// Set by the TimeUp task; Update then keeps requesting FightIdle.
    /// </summary>
    bool m_isOver;
    long m_targetID;
    SkillDef m_sd;
    c2gs_use_skill m_skillMessage;
    bool m_isCast;//是否播放了技能效果否则需要延时发送技能使用检查

    public Vector3 m_moveTarget;
    public bool m_isMove;
    Vector3 m_startPos;
    TimeCounter m_timeCounter;

    /// <summary>
    /// Server time stamped on the use-skill message; it is passed to SkillUseCheckManager and
    /// TargetEffect as the key for this cast.
    /// </summary>
    long m_skillTime;
    public MainCharacterSkillState(SkillDef skill, long targetID)
        : base()
    {
        m_sd = skill;
        m_targetID = targetID;
        m_skillTime = 0;
        m_skillMessage = new c2gs_use_skill();
    }

    /// <summary>
    /// Starts a 0.4 second ease-out slide toward v from m_startPos, which Enter records, while the
    /// skill plays.
    /// </summary>
    public void SetMovePos(Vector3 v)
    {

        m_isMove = true;
        m_moveTarget = v;
        m_timeCounter = new TimeCounter();
    }

    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.SKILL_STATE;
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.SKILL_STATE;
    }

    public override void Enter(MainCharacterController data)
    {
        // Optional caster effect: skill defs with m_casterEffectPos 1 attach it to the weapon
        // bone, others to the whole character; it removes itself after one loop.
        if (m_sd.m_casterRes != string.Empty)
        {
            ParticleSystemBase effect = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>(m_sd.m_casterRes, 1);
            if (effect != null)
            {
                if (m_sd.m_casterEffectPos == 1)
                {
                    effect.LockMesh(data.m_meshController.m_weaponBone);
                }
                else
                {
                    effect.LockMesh(data.gameObject);
                }
                effect.AutoRemoveByLoopOnce();
            }
        }

        float t;
        // Duration in seconds: m_animatingCD is in milliseconds with 0 meaning one second, then
        // scaled by attack speed, so 800 ms at 0.5 gives 0.4 s.
        if (m_sd.m_animatingCD == 0)
        {
            t = 1;
        }
        else
        {
            t = m_sd.m_animatingCD * 0.001F;
        }
        t *= data.m_info.m_attackSpeedPer;

        // Every branch schedules TimeUp after t, so career and cooldown do not change the timing.
        if (SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_career == 1)
        {
            SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(new TimeTask.TimeTaskFun(TimeUp), t);
        }
        else if (m_sd.m_cd == 1100)
        {
            SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(new TimeTask.TimeTaskFun(TimeUp), t);
        }
        else
        {
            SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(new TimeTask.TimeTaskFun(TimeUp), t);
        }

        // Turns to face the current movement direction before the animation starts.
        data.m_transform.LookAt(data.m_transform.position + data.m_info.m_dir);

        data.SetAnimator("skill", true);
        data.SetAnimator("skillType", m_sd.m_animationID);
        data.SetSpeed(data.m_info.m_animationSpeed);

        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("skill", true);
            data.m_wing.SetAnimator("skillType", m_sd.m_animationID);
            data.m_wing.SetSpeed(data.m_info.m_animationSpeed);
        }

        m_startPos = data.m_transform.position;

        m_skillMessage.skill_id = m_sd.m_id;
        m_skillMessage.targetid = m_targetID;

        // DelayServerTime is both sent and kept, so later Use and Show calls refer to the same
        // cast.
        m_skillTime = m_skillMessage.time = SingleInstance.MonoSingleInstanceDontDestroy<WinMain>.instance.DelayServerTime;

        SingleInstance.SingleInstance<MapServer>.instance.Send(m_skillMessage, GameCode.cmd_c2gs_use_skill);
        // Only targeted casts register with the check manager.
        if (m_targetID != 0)
        {
            SingleInstance.SingleInstance<SkillUseCheckManager>.instance.Use(data.m_info.m_ID, m_sd.m_id, m_skillTime);
        }
    }

    public override void Update(MainCharacterController data)
    {
        // Runs every frame after the timer fires, until the machine leaves this state.
        if (m_isOver)
        {
            data.FightIdle();
        }

        if (m_isMove)
        {
            float percent = Mathf.Sqrt(m_timeCounter.GetPassTime() / 0.4f);
            // The slide keeps the current height, not the height of the point passed to
            // SetMovePos.
            m_moveTarget.y = data.m_transform.position.y;
            Vector3 pos = Vector3.Lerp(m_startPos, m_moveTarget, percent);
            data.m_info.m_pos = pos;
            data.m_transform.LookAt(m_moveTarget);
            data.m_transform.position = pos;
            if (percent >= 1)
            {
                m_isMove = false;
            }
        }
    }

    public override void Release(MainCharacterController data)
    {
        data.SetAnimator("skill", false);
        data.SetAnimator("skillType", 0);
        data.SetSpeed(1);

        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("skill", false);
            data.m_wing.SetAnimator("skillType", 0);
            data.m_wing.SetSpeed(1);
        }


        // If neither a SkillCast nor a Hit event arrived, a targeted cast is shown here so its
        // check still happens.
        if (!m_isCast)
        {
            if (m_targetID != 0)
            {
                SingleInstance.SingleInstance<SkillUseCheckManager>.instance.Show(data.m_info.m_ID, m_sd.m_id, m_skillTime);
            }
        }
    }

    public override void OnEvent(MainCharacterController machine, string data)
    {
        // Matches are substrings and independent, so one event name can trigger more than one
        // branch, e.g. a name containing both SkillCast and Hit.
        if (data.Contains("EnterFightIdle"))
        {
            machine.SetAnimator("skill", false);
            machine.SetAnimator("skillType", 0);
            machine.SetSpeed(1);

            if (machine.m_wing != null)
            {
                machine.m_wing.SetAnimator("skill", false);
                machine.m_wing.SetAnimator("skillType", 0);
                machine.m_wing.SetSpeed(1);
            }
        }

        if (data.Contains("SkillCast"))
        {
            Effect(machine);
            m_isCast = true;
        }

        if (data.Contains("Hit"))
        {
            m_isCast = true;
            // Type 1 casts are not shown here; their TargetEffect receives the caster ID and
            // m_skillTime instead.
            if (m_sd.m_effectType != 1)
            {
                SingleInstance.SingleInstance<SkillUseCheckManager>.instance.Show(machine.m_info.m_ID, m_sd.m_id, m_skillTime);
            }
        }
    }

    public override void ResetAnimat(MainCharacterController data)
    {
        data.SetAnimator("skill", true);
        data.SetAnimator("skillType", m_sd.m_animationID);
        data.SetSpeed(data.m_info.m_animationSpeed);

        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("skill", true);
            data.m_wing.SetAnimator("skillType", m_sd.m_animationID);
            data.m_wing.SetSpeed(data.m_info.m_animationSpeed);
        }
    }

    public override bool IsCanMove()
    {
        return false;
    }

    public override bool IsCanSkill()
    {
        return false;
    }

    private void TimeUp(object o)
    {
        m_isOver = true;
    }

    private void Effect(MainCharacterController machine)
    {
        // The sound always plays; the visual needs m_skillres.
        AudioPlayHelper.PlaySFX( m_sd.m_musicID);

        if (m_sd.m_skillres == string.Empty)
        {
            return;
        }
        switch (m_sd.m_effectType)
        {
            // Type 1 launches a TargetEffect from the weapon bone toward the target ID at the
            // skill's move speed.
            case 1:
                {
                    TargetEffect effect = SingleInstance.SingleInstance<EffectManager>.instance.Play<TargetEffect>(m_sd.m_skillres);
                    effect.m_skillID = m_sd.m_id;
                    effect.Init(machine.m_meshController.m_weaponBone.transform.position ,m_targetID, m_sd.m_moveSpeed, machine.m_info.m_ID, m_skillTime);
                    break;
                }
            case 2:
                {
                    DirEffect effect = SingleInstance.SingleInstance<EffectManager>.instance.Play<DirEffect>(m_sd.m_skillres);
                    // Type 2 fires along the horizontal facing; career 2 starts at the weapon
                    // bone, careers 1 and 3 at the character, and other careers skip Init.
                    Vector3 v = machine.m_info.m_dir;
                    v.y = 0;
                    
                    if (machine.m_info.m_career == 2)
                    {
                        effect.Init(machine.m_meshController.m_weaponBone.transform.position, v, m_sd.m_moveSpeed);
                    }
                    else if (machine.m_info.m_career == 1)
                    {
                        effect.Init(machine.transform.position, v, m_sd.m_moveSpeed);
                    }
                    else if (machine.m_info.m_career == 3)
                    {
                        effect.Init(machine.transform.position, v, m_sd.m_moveSpeed);
                    }
                    break;
                }
            case 3:
                {
                    if (m_sd.m_skillres == string.Empty)
                    {
                        return;
                    }
                    // Type 3 plays at the target's position and is skipped if that character is
                    // not found.
                    CharacterBase target = SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(m_targetID);
                    if (target == null)
                    {
                        return;
                    }
                    PosEffect effect = SingleInstance.SingleInstance<EffectManager>.instance.Play<PosEffect>(m_sd.m_skillres);
                    effect.Init(target.m_transform.position, Vector3.zero,0);
                    break;
                }
            case 4:
                {
                    // Type 4 plays at the caster's own position; other effect types play nothing.
                    PosEffect effect = SingleInstance.SingleInstance<EffectManager>.instance.Play<PosEffect>(m_sd.m_skillres);
                    effect.Init(machine.m_transform.position, Vector3.forward,0);
                    break;
                }
        }
    }
}
