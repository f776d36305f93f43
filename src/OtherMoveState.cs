/*
 * Movement state for server-driven characters that follows a CharacterMovePath. Nodes are added
 * through the five-argument PosNode, and Enter starts the move animation and the path's clock.
 * Each Update writes the path's current position into both the info and the transform and eases
 * rotation toward the horizontal travel direction. On Release, unless a death, hit or push move
 * comes next, the character snaps to the path's last node when it is more than 1 unit away; Stop
 * freezes Update.
 */
using SingleInstance;

public class OtherMoveState : CharacterState<CharacterStateType, MessageCharacterController>
{
    private UnityEngine.Vector3 m_startPos;
    private UnityEngine.Vector3 m_endPos;
    private TimeCounter m_counter;
    private float m_time;
    private bool m_stop;
    private CharacterMovePath m_path;

    public OtherMoveState(ref CharacterMovePath path)
    {
        m_path = path;
        m_counter = new TimeCounter();
    }

    public OtherMoveState()
    {
        m_counter = new TimeCounter();
        m_path = new CharacterMovePath();
    }

    /// <summary>
    /// Stores the endpoints and a travel time of distance divided by speed, for example 10 units at
    /// speed 5 gives 2; a speed of 0 makes the time infinite.
    /// </summary>
    public void PosNode(UnityEngine.Vector3 startPos, UnityEngine.Vector3 endPos, MessageCharacterController data)
    {
        m_startPos = startPos;
        m_endPos = endPos;
        float d = UnityEngine.Vector3.Distance(m_endPos, m_startPos);
        m_time = d / data.m_info.m_speed;
        m_counter.ResetCounter();
    }   

    public void PosNode(UnityEngine.Vector3 startPos, UnityEngine.Vector3 endPos, long tStart, long tEnd, bool isCrack = false)
    {
        // Appends a node timed by server timestamps tStart to tEnd; isCrack is passed through to
        // the path unchanged.
        m_path.AddNode(startPos, endPos, tStart, tEnd, isCrack);
    }

    public override void Enter(MessageCharacterController data)
    {
        // Non-monsters restart the move clip from its start, while monsters only set the move
        // flag.
        if (data.m_info.m_objType != OBJECT_TYPE.NTYPE_MONSTER)
        {
            data.Play("move", 0, 0f);
        }
        else
        {
            data.SetAnimator("move", true);
        }

        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("move", true);
        }
        // Path timing starts at Enter, not when the nodes are added.
        m_path.StartTimeCount();
    }

    public override void Update(MessageCharacterController data)
    {
        if (m_stop)
        {
            return;
        }

        long stime = MonoSingleInstanceDontDestroy<WinMain>.instance.ServerTime - GameDefaultSet.s_delayTime;

        // Null means the path has no position to give, and the character stays where it is.
        CharacterMoveData pos = m_path.GetPos(data);
        if (pos != null)
        {
            float d = UnityEngine.Vector3.Distance(pos.m_pos, data.m_info.m_pos);
            data.m_info.m_pos = pos.m_pos;
            data.m_transform.position = pos.m_pos;
            UnityEngine.Vector3 dir = pos.m_dir;

            // Only the horizontal part of the direction is used, so slopes do not tilt the model;
            // a zero or purely vertical direction leaves the rotation alone, and each frame covers
            // 35% of the remaining turn.
            if (dir.Equals(UnityEngine.Vector3.zero) == false && (dir - new UnityEngine.Vector3(0, dir.y, 0)) != UnityEngine.Vector3.zero)
            {
                NewQu = UnityEngine.Quaternion.LookRotation(dir - new UnityEngine.Vector3(0, dir.y, 0));
                data.gameObject.transform.rotation = UnityEngine.Quaternion.Slerp(data.gameObject.transform.rotation, NewQu, 0.35f);
            }
        }
    }

    UnityEngine.Quaternion NewQu = UnityEngine.Quaternion.identity;

    public override void Release(MessageCharacterController data)
    {
        data.SetAnimator("move", false);
        if (data.m_wing != null)
        {
            data.m_wing.SetAnimator("move", false);
        }

        // Death, hit and push-move states place the character themselves, so no snap is done
        // before them.
        if (data.m_machine.GetNextState() != null && (data.m_machine.GetNextState().KindOf(CharacterStateType.DEAD_STATE) || data.m_machine.GetNextState().KindOf(CharacterStateType.HIT_STATE) || data.m_machine.GetNextState().KindOf(CharacterStateType.PUSH_MOVE_STATE)))
        {
            return;
        }

        CharacterMoveData posNode = m_path.GetLastPos(data);
        if (posNode != null)
        {
            UnityEngine.Vector3 map_pos = data.m_transform.position;
            // Height is dropped only from the current position: a transform at (5,2,5) and a last
            // node at (5,0,6) are exactly 1 apart, which does not exceed 1, so there is no snap.
            map_pos.y = 0;
            if (UnityEngine.Vector3.Distance(map_pos, posNode.m_pos) > 1f)
            {
                data.m_transform.position = posNode.m_pos;
                data.m_transform.LookAt(posNode.m_pos + posNode.m_dir);
                data.m_info.m_dir = posNode.m_dir;
                data.m_info.m_pos = posNode.m_pos;
            }
        }
    }

    public override bool KindOf(CharacterStateType type)
    {
        return type == CharacterStateType.MOVE_STATE;
    }

    public override CharacterStateType GetType()
    {
        return CharacterStateType.MOVE_STATE;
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

    public void Stop()
    {
        // From now on Update returns at once; Release still snaps to the last node.
        m_stop = true;
    }

    public override void ResetAnimat(MessageCharacterController data)
    {
        // Only players restart the clip here, while Enter restarts it for every non-monster; every
        // other type just gets the move flag.
        if (data.m_info.m_objType == OBJECT_TYPE.NTYPE_PLAYER)
        {
            data.Play("move", 0, 0f);
        }
        else
        {
            data.SetAnimator("move", true);
        }
		
		if(data.m_wing != null)
		{
			data.m_wing.SetAnimator("move", true);
		}
    }
}
