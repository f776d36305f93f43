/// <summary>
/// Grow state: it sets the "grow" animator flag on the body, and on the wing when there is one, on
/// Enter and clears both on Release. It does nothing per frame, ignores events and allows moving
/// and skills.
/// </summary>
public class OtherGrowState : CharacterState<CharacterStateType, MessageCharacterController>
{
    public OtherGrowState()
    {
    }

    public override void Enter(MessageCharacterController data)
    {
        data.SetAnimator("grow",true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("grow", true);
        }
    }

    public override void Update(MessageCharacterController data)
    {
    }

    public override void Release(MessageCharacterController data)
    {
        // Release mirrors Enter, so the grow flag is not left set once the state ends.
        data.SetAnimator("grow",false);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("grow", false);
        }
    }

    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.GROW_STATE;
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.GROW_STATE;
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
    /// ResetAnimat leaves the flag as it is.
    /// </summary>
    public override void ResetAnimat(MessageCharacterController data)
    {

    }
}
