/// <summary>
/// Plain idle state: it sets the "idle" animator flag on the body and the wing (when present) on
/// Enter and clears both on Release. It has no per-frame work and no event handling, and it allows
/// moving and skills. OtherPushMove queues a new instance of it when a hit ends.
/// </summary>
public class OtherIdleState : CharacterState<CharacterStateType, MessageCharacterController>
{
    public OtherIdleState()
    {
    }

    public override void Enter(MessageCharacterController data)
    {
        data.SetAnimator("idle", true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("idle", true);
        }
    }

    public override void Update(MessageCharacterController data)
    {
    }

    public override void Release(MessageCharacterController data)
    {
        data.SetAnimator("idle", false);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("idle", false);
        }
    }

    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.IDLE_STATE;
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.IDLE_STATE;
    }

    public override void OnEvent(MessageCharacterController machine, string data)
    {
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
    /// ResetAnimat does not reapply the idle flag.
    /// </summary>
    public override void ResetAnimat(MessageCharacterController data)
    {

    }
}
