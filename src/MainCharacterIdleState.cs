/*
 * Idle state that holds the idle animator flag on the body and the wing from Enter until Release,
 * and allows moving and casting skills.
 */
using GameScripts.Unit;

public class MainCharacterIdleState : CharacterState<CharacterStateType, MainCharacterController>
{
    public MainCharacterIdleState()
    {
    }
    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.IDLE_STATE;
    }
    public override CharacterStateType GetType()
    {
        return CharacterStateType.IDLE_STATE;
    }

    /// <summary>
    /// The wing, when present, mirrors every flag change so both animators stay in the same state.
    /// </summary>
    public override void Enter(MainCharacterController data)
    {
        data.SetAnimator("idle", true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("idle", true);
        }
    }
    public override void Update(MainCharacterController data)
    {
    }
    /// <summary>
    /// Clearing the flag here leaves the next state to raise its own animation.
    /// </summary>
    public override void Release(MainCharacterController data)
    {
        data.SetAnimator("idle", false);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("idle", false);
        }
    }
    public override void OnEvent(MainCharacterController machine, string data)
    {        
    }
    /// <summary>
    /// Raises the same flag as Enter again.
    /// </summary>
    public override void ResetAnimat(MainCharacterController data)
    {
        data.SetAnimator("idle", true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("idle", true);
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
}
