/*
 * Plays one skill for a message-driven character. Enter turns the character to face the target,
 * plays the sound and caster effect, sets the skill animator parameters at the attack-speed
 * animation speed on both body and wing, and starts a timer that marks the skill as over.
 * Animation event strings drive the rest: "SkillCast" spawns the skill effect by effect type,
 * "Hit" reports the use to SkillUseCheckManager, and "EnterFightIdle" clears the animator. Update
 * returns the character to idle once the timer has fired, and it can slide the character toward a
 * point given by SetMovePos.
 */
using System;

using UnityEngine;

public class OtherSkillState : CharacterState<CharacterStateType, MessageCharacterController>
{
    private bool m_isOver;

    private int m_skillIndex;//对应到是第几个技能

    private long m_targetID;

    private int m_skillID;

    private SkillDef m_sd;

    /// <summary>
    /// Kept so Release can cancel the pending TimeUp.
    /// </summary>
    private TimeTask m_timeTask;

    /// <summary>
    /// Set on "SkillCast". Release reports the skill use itself only while this is still false.
    /// </summary>
    private bool m_isCast;

    public Vector3 m_moveTarget;
    public bool m_isMove;
    private Vector3 m_startPos;
    private TimeCounter m_timeCounter;

    /// <summary>
    /// Passed unchanged into every SkillUseCheckManager report and into TargetEffect.Init.
    /// </summary>
    private long m_skillTime;

    public OtherSkillState(int index, long targetID, int skillID, long skillTime)
    {
        m_skillIndex = index;
        m_targetID = targetID;
        m_skillID = skillID;
        m_skillTime = skillTime;
    }

    /// <summary>
    /// The 0.4 s slide timer starts here. The slide's start point is the position captured in
    /// Enter, not the position at this call.
    /// </summary>
    public void SetMovePos(Vector3 v)
    {
        m_isMove = true;
        m_moveTarget = v;
        m_timeCounter = new TimeCounter();
    }

    public override void Enter(MessageCharacterController data)
    {
        m_startPos = data.m_info.m_pos;
        SkillDef sd = SkillDefManager.instance.GetDataByID(m_skillID);
        float t;
        // A zero animating CD falls back to 1 s. Otherwise it is milliseconds minus 0.2 s, so 1200
        // becomes 1.0 s. That delay is then scaled by m_attackSpeedPer: 1.0 * 0.905 = 0.905 s.
        if (sd.m_animatingCD == 0)
        {
            t = 1.0f;
        }
        else
        {
            t = sd.m_animatingCD * 0.001f - 0.2f;
        }
        m_timeTask = TimeTaskManager.instance.AddTask(TimeUp, t * data.m_info.m_attackSpeedPer);
        // A target ID of 0 means the character keeps its current facing.
        if (m_targetID != 0)
        {
            CharacterBase cb = CharacterManager.GetInstance().GetCharacter(m_targetID);
            // The main character is looked up separately when CharacterManager does not return it.
            if (cb == null && MainCharacter.instance.m_control.m_info.m_ID == m_targetID)
            {
                cb = MainCharacter.instance.m_control;
            }
            if (cb != null)
            {
                data.m_transform.LookAt(cb.m_transform.position);
            }
        }
        // Kept in a field because OnEvent and Effect read it later.
        m_sd = SkillDefManager.instance.GetDataByID(m_skillID);

        AudioPlayHelper.PlaySFX(m_sd.m_musicID);

        if (m_sd.m_casterRes != string.Empty)
        {
            ParticleSystemBase p = EffectManager.instance.Play<ParticleSystemBase>(m_sd.m_casterRes);
            if (p != null)
            {
                p.LockMesh(data.gameObject);
                p.AutoRemoveByLoopOnce();
            }
        }
        data.SetAnimator("skill", true);
        data.SetAnimator("skillType", m_skillIndex);
        data.SetSpeed(data.m_info.m_animationSpeed);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("skill", true);
            data.m_wing.SetAnimator("skillType", m_skillIndex);
            data.m_wing.SetSpeed(data.m_info.m_animationSpeed);
        }
    }

    /// <summary>
    /// After TimeUp, this switches to FightIdle for players and pets and to Idle for every other
    /// object type.
    /// </summary>
    public override void Update(MessageCharacterController data)
    {
        if (m_isOver)
        {
            if (data.m_info.m_objType == OBJECT_TYPE.NTYPE_PLAYER || data.m_info.m_objType == OBJECT_TYPE.NTYPE_PET)
            {
                data.FightIdle();
            }
            else
            {
                data.Idle();
            }
        }
        if (m_isMove)
        {
            // The square root eases the motion out. At 0.1 s the rate is sqrt(0.25) = 0.5, so half
            // the distance is covered in a quarter of the time. The rate reaches 1 at 0.4 s, and
            // Vector3.Lerp clamps anything larger.
            float rate = Mathf.Sqrt(m_timeCounter.GetPassTime()/ 0.4f);
            Vector3 v = Vector3.Lerp(m_startPos, m_moveTarget, rate);
            data.m_info.m_pos = v;
            data.m_transform.LookAt(m_moveTarget);
            data.m_transform.position = v;
            if (rate >= 1.0f)
            {
                m_isMove = false;
            }
        }
    }

    /// <summary>
    /// Puts the body and the wing back to default animator values and speed 1, and cancels the
    /// timer. A skill that ended before "SkillCast" is reported here.
    /// </summary>
    public override void Release(MessageCharacterController data)
    {
        data.SetAnimator("skill", false);
        data.SetAnimator("skillType", 0);
        data.SetSpeed(1.0f);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("skill", false);
            data.m_wing.SetAnimator("skillType", 0);
            data.m_wing.SetSpeed(1.0f);
        }

        TimeTaskManager.instance.RemoveTask(m_timeTask);
        if (!m_isCast)
        {
            SkillUseCheckManager.instance.Show(data.m_info.m_ID, m_skillID, m_skillTime);
        }
    }

    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.SKILL_STATE;
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.SKILL_STATE;
    }

	/// <summary>
	/// Events are matched with Contains, so one string can trigger several of the branches below,
	/// in order.
	/// </summary>
	public override void OnEvent(MessageCharacterController machine, string data)
	{
        if (data.Contains("EnterFightIdle"))
        {
            // A player only clears its animator after the cast. Any other object type clears it on
            // every "EnterFightIdle".
            if (machine.m_info.m_objType != OBJECT_TYPE.NTYPE_PLAYER || m_isCast)
            {
                machine.SetAnimator("skill", false);
                machine.SetAnimator("skillType", 0);
                machine.SetSpeed(1.0f);
                if (machine.m_wing != null)
                {
                    machine.m_wing.SetAnimator("skill", false);
                    machine.m_wing.SetAnimator("skillType", 0);
                    machine.m_wing.SetSpeed(1.0f);
                }
            }
        }
        if (data.Contains("SkillCast"))
        {
            Effect(machine);
            m_isCast = true;

        }
        // Effect type 1 is left out of this report.
        if (data.Contains("Hit") && m_sd.m_effectType != 1)
        {
            SkillUseCheckManager.instance.Show(machine.m_info.m_ID, m_sd.m_id, m_skillTime);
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

    /// <summary>
    /// Reapplies the same animator parameters and speed that Enter sets.
    /// </summary>
    public override void ResetAnimat(MessageCharacterController data)
    {
        data.SetAnimator("skill", true);
        data.SetAnimator("skillType", m_skillIndex);
        data.SetSpeed(data.m_info.m_animationSpeed);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("skill", true);
            data.m_wing.SetAnimator("skillType", m_skillIndex);
            data.m_wing.SetSpeed(data.m_info.m_animationSpeed);
        }
    }

	private void TimeUp(System.Object o)
    {
        m_isOver = true;
    }

    /// <summary>
    /// Non-player casters report at cast time unless the effect type is 1. An empty skill resource
    /// spawns nothing.
    /// </summary>
    private void Effect(MessageCharacterController machine)
    {
        if (machine.m_info.m_objType != OBJECT_TYPE.NTYPE_PLAYER && m_sd.m_effectType != 1)
        {
            SkillUseCheckManager.instance.Show(machine.m_info.m_ID, m_skillID, m_skillTime);
        }
        if(m_sd.m_skillres == string.Empty )
        {
            return;
        }
        // Type 1 starts an effect toward the target from the weapon bone or the body. Type 2 fires
        // a directional effect. Type 3 plays at the target's position and type 4 at the caster's.
        // Any other value spawns nothing.
        switch(m_sd.m_effectType)
        {
            case 1:
                {
                    TargetEffect e = EffectManager.instance.Play<TargetEffect>(m_sd.m_skillres);
                    e.m_skillID = m_sd.m_id;
                    if(machine.m_meshController.m_weaponBone != null)
                    {
                        e.Init(machine.m_meshController.m_weaponBone.transform.position, m_targetID, m_sd.m_moveSpeed, machine.m_info.m_ID, m_skillTime);
                    }
                    else
                    {
                        e.Init(machine.m_transform.position, m_targetID, m_sd.m_moveSpeed, machine.m_info.m_ID, m_skillTime);
                    }
                }
                break;
            case 2:
                {
                    DirEffect e = EffectManager.instance.Play<DirEffect>(m_sd.m_skillres);
                    // Unlike Enter, this lookup has no main-character fallback.
                    CharacterBase cb = CharacterManager.instance.GetCharacter(m_targetID);
                    Vector3 startP;
                    // Career 1 always starts the effect at the body, even when a weapon bone
                    // exists.
                    if (machine.m_info.m_career == 1)
                    {
                        startP = machine.m_transform.position;
                    }
                    else if(machine.m_meshController.m_weaponBone != null)
                    {
                        startP = machine.m_meshController.m_weaponBone.transform.position;
                    }
                    else
                    {
                        startP = machine.m_transform.position;
                    }

                    // Without a target, the effect follows the caster's forward vector. Either
                    // direction is flattened by zeroing y.
                    if (cb == null)
                    {
                        Vector3 v = machine.transform.forward;
                        v.y = 0;
                        e.Init(startP, v, m_sd.m_moveSpeed);
                    }
                    else
                    {
                        Vector3 v = Vector3.Normalize(cb.m_transform.position - machine.m_transform.position);
                        v.y = 0;
                        e.Init(startP, v, m_sd.m_moveSpeed);
                    }
                    
                }
                break;
            case 3:
                {
                    PosEffect e = EffectManager.instance.Play<PosEffect>(m_sd.m_skillres);
                    CharacterBase cb = CharacterManager.instance.GetCharacter(m_targetID);
                    if(cb != null)
                    {
                        e.Init(cb.m_transform.position, Vector3.zero, 0);
                    }
                }
                break;
            case 4:
                {
                    PosEffect e = EffectManager.instance.Play<PosEffect>(m_sd.m_skillres);
                    e.Init(machine.m_transform.position, Vector3.zero, 0);
                }
                break;
        }
    }
}
