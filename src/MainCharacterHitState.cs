/*
 * Hit-reaction state. Enter raises the hit animator flag on the body and the wing and plays a
 * sound chosen by career. The HitOver event returns the character to idle, clears the flags and
 * lets auto-action look for its next route.
 */
using GameScripts.Unit;
using UnityCommon;
using UnityCommon.DebugTools;
using SingleInstance;

public class MainCharacterHitState : CharacterState<CharacterStateType, MainCharacterController>
{
    int m_damage;
    public MainCharacterHitState(int damage)
    {
        m_damage = damage;
    }
    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.HIT_STATE;
    }
    public override CharacterStateType GetType()
    {
        return CharacterStateType.HIT_STATE;
    }

    public override void Enter(MainCharacterController data)
    {
        DebugHelper.Log(DebugTypeEnum.Move, "hit", true);
        data.SetAnimator("hit", true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("hit", true);
        }
        // Career 2 takes one hit sound, and every other career takes the other.
        if (data.m_info.m_career == 2)
        {
            AudioPlayHelper.PlaySFX(2007);
        }
        else
        {
            AudioPlayHelper.PlaySFX(2006);
        }
        

    }
    public override void Update(MainCharacterController data)
    {
    }
    public override void Release(MainCharacterController data)
    {
        data.SetAnimator("hit", false);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("hit", false);
        }
    }
    public override void OnEvent(MainCharacterController machine, string data)
    {
        // Only the HitOver string is handled; other events are ignored. Idle is called before the
        // flags are cleared here, and Release clears the same flags again when the state is left.
        if (data == "HitOver")
        {
            DebugHelper.Log(DebugTypeEnum.Move, "hit over", true);
            machine.Idle();
            machine.SetAnimator("hit", false);  
            if (machine.m_wing != null)
            {
                machine.m_wing.SetAnimator("hit", false);
            }
            // After the flags are cleared, auto-action is asked to continue to its next route.
            SingleInstance<RoleAutoAction.AutoRealize>.instance.FindNextWay();
        }
    }
    public override void ResetAnimat(MainCharacterController data)
    {
        data.SetAnimator("hit", true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("hit", true);
        }
    }
    /// <summary>
    /// A hit blocks movement and skills until the state is left.
    /// </summary>
    public override bool IsCanMove()
    {
        return false;
    }
    public override bool IsCanSkill()
    {
        return false;
    }
}
