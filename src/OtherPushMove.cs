/*
 * Knock-back state: the character moves from where it stood at Enter toward a target set at
 * construction while the hit animation plays. The target's height is replaced by the start height,
 * so the push stays level. Update eases along the line and keeps the character facing its start
 * point. Release places it exactly on the target unless a death or a hit comes next, and a
 * "HitOver" event queues an idle state.
 */
using SingleInstance;

class OtherPushMove : CharacterState<CharacterStateType, MessageCharacterController>
{
    UnityEngine.Vector3 m_targetPos;
    UnityEngine.Vector3 m_startPos;
    float m_time;
    TimeCounter m_count;
    public OtherPushMove(UnityEngine.Vector3 targetPos)
    {
        m_targetPos = targetPos;
    }

    public override bool IsCanMove()
    {
        return true;
    }

    public override bool IsCanSkill()
    {
        return true;
    }

    public override bool KindOf(CharacterStateType type)
    {
        return CharacterStateType.PUSH_MOVE_STATE == type;
    }

    public override void Enter(MessageCharacterController data)
    {
        // A new counter on each Enter, so every push is timed from zero.
        m_count = new TimeCounter();
        m_startPos = data.m_info.m_pos;
        m_targetPos.y = m_startPos.y;
        data.SetAnimator("hit", true);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("hit", true);
        }
    }

    public override void Update(MessageCharacterController data)
    {
        // Progress is sqrt(t / 0.4): 0.5 at t = 0.1 and the full distance at t = 0.4; Vector3.Lerp
        // clamps progress to 1, so the character then rests on the target.
        UnityEngine.Vector3 pos = UnityEngine.Vector3.Lerp(m_startPos, m_targetPos, UnityEngine.Mathf.Sqrt(m_count.GetPassTime() / 0.4f));
        
        data.m_info.m_pos = pos;
        data.m_transform.position = pos;
        // Facing stays on the start point, so the character travels backward.
        data.m_transform.LookAt(m_startPos);
    }
    
    public override void Release(MessageCharacterController data)
    {
        data.SetAnimator("hit", false);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("hit", false);
        }

        // If a death or another hit comes next, that state takes over; otherwise the character is
        // snapped to the target even when the push was cut short.
        if (data.m_machine.GetNextState() != null && (data.m_machine.GetNextState().KindOf(CharacterStateType.DEAD_STATE) || data.m_machine.GetNextState().KindOf(CharacterStateType.HIT_STATE)))
        {
            return;
        }

        data.m_info.m_pos = m_targetPos;
        data.m_transform.position = m_targetPos;
        data.m_transform.LookAt(m_startPos);
    }

    public override void ResetAnimat(MessageCharacterController data)
    {
    }

    public override void OnEvent(MessageCharacterController machine, string data)
    {
        if (data == "HitOver")
        {
            // An idle action is appended to the action queue, stamped with the delayed server
            // time, instead of switching state at once.
            machine.m_actionQueue.AddLast(new ActionNode(new OtherIdleState(), MonoSingleInstanceDontDestroy<WinMain>.instance.DelayServerTime));
            machine.SetAnimator("hit", false);
            if (machine.m_wing != null)
            {
                machine.m_wing.SetAnimator("hit", false);
            }
        }
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.PUSH_MOVE_STATE;
    }
}
