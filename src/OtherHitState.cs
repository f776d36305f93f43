/*
 * Hit reaction: on Enter it sets the hit animation on body and wing, turns toward the caster if
 * CharacterManager still knows that character, and plays a hit sound. A "HitOver" animation event
 * sends the character back to idle and clears the hit flags, and Release clears them again when
 * the state ends.
 */
using SingleInstance;

public class OtherHitState : CharacterState<CharacterStateType, MessageCharacterController>
{
    /// <summary>
    /// Object ID of the attacker, looked up through CharacterManager on Enter; if it is unknown,
    /// the facing stays unchanged.
    /// </summary>
    public long m_casterID;

    public OtherHitState(long casterID)
    {
        m_casterID = casterID;
    }

    public override void Enter(MessageCharacterController data)
    {
        data.SetAnimator("hit", true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("hit", true);
        }

        CharacterBase target = SingleInstance<CharacterManager>.instance.GetCharacter(m_casterID);
        if (target != null)
        {
            data.m_transform.LookAt(target.m_info.m_pos);
        }

        // Monsters and pets use their configured sound and skip it when its ID is 0; all other
        // types pick sound 2007 for career 2 and 2006 for any other career.
        if (data.m_info.m_objType == OBJECT_TYPE.NTYPE_MONSTER || data.m_info.m_objType == OBJECT_TYPE.NTYPE_PET)
        {
            if (data.m_info.m_hitMusicID != 0)
            {
                AudioPlayHelper.PlaySFX(data.m_info.m_hitMusicID);
            }
        }
        else
        {
            if (data.m_info.m_career == 2)
            {
                AudioPlayHelper.PlaySFX(2007);
            }
            else
            {
                AudioPlayHelper.PlaySFX(2006);
            }
        }
    }

    public override void Update(MessageCharacterController data)
    {
    }

    public override void Release(MessageCharacterController data)
    {
        data.SetAnimator("hit", false);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("hit", false);
        }
    }

    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.HIT_STATE;
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.HIT_STATE;
    }

    public override void OnEvent(MessageCharacterController machine, string data)
    {
        if (data == "HitOver")
        {
            // Idle is requested before the flags are cleared here.
            machine.Idle();
            machine.SetAnimator("hit", false);
            if (machine.m_wing != null)
            {
                machine.m_wing.SetAnimator("hit", false);
            }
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

    public override void ResetAnimat(MessageCharacterController data)
    {
        // Only the body flag is reapplied, not the wing's.
        data.SetAnimator("hit", true);
    }
}
