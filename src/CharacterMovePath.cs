/*
 * Moves a unit toward a single target point at the controller's speed. AddNode sets the target to
 * the segment's end point. GetPos advances by speed times the time since the last counter reset
 * and then resets the counter. StartTimeCount should run before the first GetPos so that stale
 * time is not counted.
 */
using UnityEngine;

public class CharacterMovePathNode
{
    public Vector3 m_startPos;
    public Vector3 m_EndPos;
    public long m_startTime;
    public long m_endTime;

    public CharacterMovePathNode(Vector3 vStart, Vector3 vEnd, long tStart, long tEnd)
    {
        m_startPos = vStart;
        m_EndPos = vEnd;
        m_startTime = tStart;
        m_endTime = tEnd;
    }
}

public class CharacterMoveData
{
    public Vector3 m_pos;
    public Vector3 m_dir;
    public CharacterMoveData()
    {
        m_pos = Vector3.zero;
    }
}

public class CharacterMovePath
{
    private TimeCounter m_counter;

    private Vector3 m_target;

    /// <summary>
    /// One instance is reused and returned by both getters, so each call overwrites the previous
    /// result.
    /// </summary>
    private CharacterMoveData m_data;
    public CharacterMovePath()
    {
        m_counter = new TimeCounter();
        m_data = new CharacterMoveData();
    }
    public void AddNode(Vector3 vStart, Vector3 vEnd, long tStart, long tEnd, bool isCrackTime = false)
    {
        m_target = vEnd;
    }

    public void StartTimeCount()
    {
        m_counter.ResetCounter();
    }
	/// <summary>
	/// Example: speed 2 and 0.5 s elapsed give a step of 1. With the target 3 away, the unit moves
	/// 1 along the direction; with it 0.8 away, the step overshoots and the position snaps onto the
	/// target.
	/// </summary>
	public CharacterMoveData GetPos(MessageCharacterController controll)
    {
        float v = controll.m_info.m_speed;
        Vector3 curPos = controll.m_info.m_pos;
        m_data.m_dir = m_target - curPos;
        float passTime = m_counter.GetPassTime();
        float distance = v * passTime;
        m_counter.ResetCounter();
        float targetDistance = Vector3.Distance(curPos, m_target);
        if (distance > targetDistance)
        {
            m_data.m_pos = m_target;
        }
        else
        {
            m_data.m_pos = curPos + Vector3.Normalize(m_data.m_dir) * distance;
        }
        return m_data;
	}


    public CharacterMoveData GetLastPos(MessageCharacterController controll)
    {
        m_data.m_pos = m_target;
        m_data.m_dir = m_target - controll.m_info.m_pos;
        return m_data;
    }
}
