/*
 * Combat idle that falls back to normal idle after a fixed delay. The timer starts when the object
 * is constructed, not on Enter, and TimeUp only sets a flag. Once the flag is set, Update calls
 * Idle on every frame unless the next queued state is a skill or a death.
 */
using SingleInstance;

public class OtherFightIdleState : CharacterState<CharacterStateType, MessageCharacterController>
{
    private bool m_isOver = false;

    public OtherFightIdleState()
    {
        // Scheduled in the constructor, so the 3-unit delay counts from creation even if Enter
        // comes later.
        SingleInstance<TimeTaskManager>.instance.AddTask(TimeUp, 3, null);
    }

    public override void Enter(MessageCharacterController data)
    {
    }

    public override void Update(MessageCharacterController data)
    {
        if (m_isOver)
        {
            // A pending skill or death takes priority, so the character stays in fight idle until
            // that state takes over.
            if (data.m_machine.GetNextState() == null || (!data.m_machine.GetNextState().KindOf(CharacterStateType.SKILL_STATE) && !data.m_machine.GetNextState().KindOf(CharacterStateType.DEAD_STATE)))
            {
                data.Idle();
            }
        }
    }

    public override void Release(MessageCharacterController data)
    {
    }

    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.FIGHT_IDLE_STATE;
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.FIGHT_IDLE_STATE;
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

    public override void ResetAnimat(MessageCharacterController data)
    {

    }

    private void TimeUp(object o)
    {
        m_isOver = true;
    }
}
