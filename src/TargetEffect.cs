/*
 * Flies an effect from a start point to a character found by id, using the character's current
 * position each frame. Init faces the target, or removes the effect if the character is absent.
 * Update moves the effect the distance covered since Init, and once that distance passes the gap
 * to the target, it removes the effect and reports the hit to SkillUseCheckManager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SingleInstance;
using UnityCommon;
using UnityCommon.ResourceManagement.Client_1;
using Common.Pool.Unity;
using UnityCommon.ResourceManagement.Common_3;
using Client;


/// <summary>
/// 攻击目标效果
/// </summary>
public class TargetEffect : ParticleSystemBase
{
    private Vector3 m_pos;
    private long m_target;
    private long m_casterID;
    /// <summary>
    /// Set by the caller, since Init does not assign it, and passed along with the hit report.
    /// </summary>
    public int m_skillID;

    private float m_speed;
    private TimeCounter m_counter;

    private long m_skillTime;
    public void Init(Vector3 startPos, long target, float speed, long casterID, long skillTime)
    {
        m_pos = startPos;
        m_target = target;
        m_speed = speed;
        m_casterID = casterID;
        m_counter = new TimeCounter();
        
        CharacterBase target_ = CharacterManager.instance.GetCharacter(m_target);
        // An unknown target id removes the effect at once, before m_skillTime is set.
        if (null == target_)
        {
            EffectManager.instance.Remove(this);
            return;
        }

        m_skillTime = skillTime;
        m_transform.position = startPos;
        m_transform.LookAt(target_.m_transform.position);
    }

    void Update()
    {
        if (0 != m_speed)
        {
            CharacterBase target = CharacterManager.instance.GetCharacter(m_target);
            if (null == target)
            {
                EffectManager.instance.Remove(this);
                return;
            }

            // The distance travelled is measured from m_pos, not from the last frame: speed 10
            // after 0.5 s gives 5 units, so a target 4 units away counts as reached.
            float xDistance = m_speed * m_counter.GetPassTime();
            float distance = Vector3.Distance(m_pos, target.m_transform.position);
            if(xDistance > distance)
            {
                EffectManager.instance.Remove(this);
                SkillUseCheckManager.instance.Show(m_casterID, m_skillID, m_skillTime);
            }
            else
            {
                // With y zeroed, the effect stays at the start height while it follows the target
                // across the ground plane.
                Vector3 dir = Vector3.Normalize(target.m_transform.position - m_pos);
                dir.y = 0;
                Vector3 pos = m_pos + dir * xDistance;
                m_transform.LookAt(pos);
                m_transform.position = pos;
            }            
        }        
    }

    /// <summary>
    /// The override frees the effect to the pool as TargetEffect.
    /// </summary>
    public override void Remove()
    {
        Remove<TargetEffect>(this);
    }
}
