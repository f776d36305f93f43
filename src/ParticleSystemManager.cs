/*
 * Singleton list of the effects it has spawned and played. Play spawns an effect from the pool by
 * name, plays it and adds it to the list. The per-effect Pause, Resume, Stop and Remove act only
 * on tracked effects, and the versions without arguments act on the whole list. Remove stops an
 * effect, lets it return itself to the pool and untracks it. Proofread and Destroy only untrack,
 * the first for null or destroyed entries, the second for an object being destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SingleInstance;
using UnityCommon;
using UnityCommon.ResourceManagement.Client_1;
using Common.Pool.Unity;
using UnityCommon.ResourceManagement.Common_3;
using UnityCommon.DebugTools;


public class ParticleSystemManager : SingleInstance.SingleInstance<ParticleSystemManager>
{
    private List<ParticleSystemBase> m_set;
    public ParticleSystemManager()
    {
        m_set = new List<ParticleSystemBase>();
    }

    /// <summary>
    /// 播放
    /// </summary>
    /// <param name="name"></param>
    public T Play<T>(string name, float speed = 1)
                where T : ParticleSystemBase
    {
        T retValue = PoolManager.instance.Spawn<T>(name);

        // A failed spawn is only logged, and the null goes back to the caller.
        if (null != retValue)
        {
            retValue.Play(speed);
            m_set.Add(retValue);
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Effect, string.Format("Pool {0} spawn is null.", name));
        }

        return retValue;
    }

    public void Pause<T>(T t)
        where T : ParticleSystemBase
    {
        if (null != t && m_set.Contains(t))
        {
            t.Pause();
        }
    }

    public void Pause()
    {
        for (int i = 0; i < m_set.Count; ++i)
        {
            if (null != m_set[i])
            {
                m_set[i].Pause();
            }
            else
            {
                // A null entry is only logged, and the loop goes on to the rest of the list.
                DebugHelper.Log(DebugTypeEnum.Effect, "ParticleSystemManager object of pause is null at pause all.");                
            }
        }
    }

    public void Resume<T>(T t)
        where T : ParticleSystemBase
    {
        if ((null != t) && m_set.Contains(t))
        {
            t.Resume();
        }
    }

    public void Resume()
    {
        for (int i = 0; i < m_set.Count; ++i)
        {
            if (null != m_set[i])
            {
                m_set[i].Resume();
            }
            else
            {
                DebugHelper.LogError(DebugTypeEnum.Particle, "ParticleSystemManager object of resume is null at resume all.");
            }
        }
    }

    public void Stop<T>(T t)
        where T : ParticleSystemBase
    {
        if ((null != t) && m_set.Contains(t))
        {
            t.Stop();
        }
    }

    public void Stop()
    {
        for (int i = 0; i < m_set.Count; ++i)
        {
            if (null != m_set[i])
            {
                m_set[i].Stop();
            }
            else
            {
                DebugHelper.LogError(DebugTypeEnum.Particle, "ParticleSystemManager object of stop is null at stop all.");
            }
        }
    }

    public void Remove<T>(T t)
        where T : ParticleSystemBase
    {
        if ((null != t) && m_set.Contains(t))
        {
            // The effect is stopped before it returns to the pool. Remove is virtual, so
            // subclasses free themselves under their own pool type.
            t.Stop();
            t.Remove();
            m_set.Remove(t);
        }
    }

    public void Remove()
    {
        // Null entries are skipped, and the list is cleared either way.
        for (int i = 0; i < m_set.Count; ++i)
        {
            if (null != m_set[i])
            {
                m_set[i].Stop();
                m_set[i].Remove();
            }
        }
        m_set.Clear();
    }

    /// <summary>
    /// 校对，把无效删除
    /// </summary>
    public void Proofread()
    {
        // Walking backward keeps RemoveAt from shifting entries not yet visited: [a, null, null]
        // drops index 2, then 1, and keeps a.
        for (int i = m_set.Count - 1; i >= 0; --i)
        {
            // Through Unity's equality, destroyed effects count as null as well.
            if (null == m_set[i])
            {
                m_set.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 如果物件被销毁，这边要移除，防止异常出现
    /// </summary>
    /// <param name="t"></param>
    public void Destroy(ParticleSystemBase t)
    {
        if (null != t && m_set.Contains(t))
        {
            m_set.Remove(t);            
        }
    }
}
