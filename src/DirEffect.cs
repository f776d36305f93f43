/*
 * Moves an effect in a straight line from a start point, and Init schedules its removal 4 s later.
 */
using UnityEngine;
using SingleInstance;
using UnityCommon;
using UnityCommon.ResourceManagement.Client_1;
using Common.Pool.Unity;
using UnityCommon.ResourceManagement.Common_3;

/// <summary>
/// 只方向、速度特效
/// </summary>
public class DirEffect : ParticleSystemBase
{
    private Vector3 m_pos;
    private Vector3 m_dir;
    private float m_speed;
    private TimeCounter m_counter;

    public void Init(Vector3 startPos, Vector3 dir, float speed)
    {
        m_pos = startPos;
        m_dir = dir;
        m_speed = speed;
        m_counter = new TimeCounter();

        m_transform.position = startPos;
        m_transform.LookAt(startPos + dir);

        // 4s后删除
        AutoRemoveByTime(4f);
    }

    void Update()
    {
        if (0 != m_speed)
        {
            // The offset is dir times speed times elapsed time, so dir (1,0,0), speed 2 and 1.5 s
            // give start plus (3,0,0). The length of dir scales the motion, and speed 0 leaves the
            // effect where Init put it.
            m_transform.position = m_pos + m_dir * m_speed * m_counter.GetPassTime();
        }
    }

    public override void Remove()
    {
        Remove<DirEffect>(this);
    }
}
