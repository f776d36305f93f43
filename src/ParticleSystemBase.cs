/*
 * Base component for pooled effects. Start calls InitResource with the object's name and Complete
 * as its callback. Complete gathers all child particle systems and animators, applies the stored
 * speed, records the loop delay and plays. Play, Pause, Resume and Stop act only when both
 * component arrays are set. Removal returns the object to the pool under its name and cancels all
 * its timed tasks. Effects are removed in three ways: by the Update polling after
 * AutoRemoveActive, after a fixed time, or after one loop.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;
using UnityCommon;
using UnityCommon.ResourceManagement.Client_1;
using Common.Pool.Unity;
using UnityCommon.ResourceManagement.Common_3;
using UnityCommon.DebugTools;


/// <summary>
/// 特效基类，子类实例化需要加[Required Component]
/// </summary>
public class ParticleSystemBase : GameUnitBase
{
    [SerializeField]
    private ParticleSystem[] m_particles = null;    //all particle of effect

    [SerializeField]
    private Animator[] m_animators = null;          //all animator of the effect

    /// <summary>
    /// 是否自动移除特效
    /// </summary>
    protected bool m_autoRemove = false;

    /// <summary>
    /// 粒子播放时间最大值
    /// </summary>
    float m_maxTime = 0;
    /// <summary>
    /// 循环动画否，播放完毕自动释放，非循环不能开自动释放
    /// </summary>
    bool m_isLoop = false;

    /// <summary>
    /// Kept from the last Play so that Complete applies it to components found later.
    /// </summary>
    float m_speed = 1;

    /// <summary>
    /// Tasks added by subclasses and by the AutoRemoveBy methods, all canceled on Remove and on
    /// OnDestroy.
    /// </summary>
    protected List<TimeTask> m_timeTask = new List<TimeTask>();

    void Start()
    {
        InitResource(name, Complete);
    }

    /// <summary>
    /// m_maxTime is the largest current particle time at load (3 s when that is 0), which is not the
    /// duration. It is used only as the loop-removal delay.
    /// </summary>
    void Complete(bool state)
    {        
        // A failed load leaves the arrays and m_maxTime unchanged and does not play.
        if (state)
        {            
            m_maxTime = 0;
            // Inactive children are included, and the serialized arrays are replaced by what is
            // found here.
            m_particles = GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < m_particles.Length; ++i)
            {                
                m_particles[i].playbackSpeed = m_speed;

                if(m_maxTime < m_particles[i].time)
                {
                    m_maxTime = m_particles[i].time;
                }
            }

            m_animators = GetComponentsInChildren<Animator>(true);
            for (int i = 0; i < m_animators.Length; ++i)
            {                
                m_animators[i].speed = m_speed;
            }
            
            if (transform.childCount > 0)
            {
                // The first child's local rotation is reset to identity.
                transform.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
            }

            // No measurable time gives a 3 s lifetime, kept for a loop asked for after the load.
            if (0 == m_maxTime)
            {
                m_maxTime = 3.0f;
            }
            if (m_isLoop)
            {
                AutoRemoveByLoopOnce();
            }

            Play(m_speed);
        }
    }

    /// <summary>
    /// Start play effect.
    /// </summary>
    public virtual void Play(float speed = 1)
    {
        m_speed = speed;

        // If Play runs before Complete has filled both arrays, only the speed is stored, and
        // Complete later plays with it.
        if (null != m_particles && null != m_animators)
        {
            for (int i = 0; i < m_particles.Length; ++i)
            {
                m_particles[i].playbackSpeed = speed;
                m_particles[i].Play(false);
            }

            for (int k = 0; k < m_animators.Length; ++k)
            {
                m_animators[k].speed = speed;
                m_animators[k].Play(0);
                m_animators[k].enabled = true;
            }
        }        
    }

    /// <summary>
    /// Pause play effect.
    /// </summary>
    public virtual void Pause()
    {
        if (null != m_particles && null != m_animators)
        {
            for (int i = 0; i < m_particles.Length; ++i)
            {
                m_particles[i].Pause(false);
            }

            for (int k = 0; k < m_animators.Length; ++k)
            {
                m_animators[k].enabled = false;
            }
        }        
    }

    /// <summary>
    /// Restore the effects that have been suspended
    /// </summary>
    public virtual void Resume()
    {
        if (null != m_particles && null != m_animators)
        {
            for (int i = 0; i < m_particles.Length; ++i)
            {
                m_particles[i].Play();
            }

            for (int k = 0; k < m_animators.Length; ++k)
            {
                m_animators[k].enabled = true;
            }
        }        
    }

    /// <summary>
    /// Stop play effect.
    /// </summary>
    public virtual void Stop()
    {
        if (null != m_particles && null != m_animators)
        {
            for (int i = 0; i < m_particles.Length; ++i)
            {
                m_particles[i].Stop(false);
            }

            for (int k = 0; k < m_animators.Length; ++k)
            {
                m_animators[k].enabled = false;
            }
        }        
    }

    /// <summary>
    /// 删
    /// </summary>
    public virtual void Remove()
    {                
        Remove<ParticleSystemBase>(this);
    }

    protected virtual void Remove<T>(T t)
        where T : UnityCommon.UnitBase
    {
        // The pool is keyed by the object's name, and T lets subclasses free themselves under
        // their own type.
        PoolManager.instance.Free<T>(name, t);
        m_autoRemove = false;
        for (int i = 0; i < m_timeTask.Count; ++i)
        {
            TimeTaskManager.instance.RemoveTask(m_timeTask[i]);
        }
        m_timeTask.Clear();
    }    

    /// <summary>
    /// AutoRemove.
    /// </summary>
    private void AutoRemove()
    {
        // Unity's null check catches a destroyed object that is still called from a pending frame.
        if (null == this)
        {
            return;
        }

        if (null != m_particles && null != m_animators)
        {           
            for (int i = 0; i < m_particles.Length; ++i)
            {
                if (m_particles[i].IsAlive())
                {
                    return;
                }                
            }

            for (int k = 0; k < m_animators.Length; ++k)
            {
                // Any animator whose layer 0 normalizedTime is below 1, e.g. 0.6, keeps the
                // effect. With no particles and no animators, the effect is removed on the first
                // check.
                if (1f > m_animators[k].GetCurrentAnimatorStateInfo(0).normalizedTime)
                {
                    return;
                }
            }
            
            EffectManager.instance.Remove(this);
        }
    }

    /// <summary>
    /// AutoRemove.
    /// </summary>
    public void AutoRemoveActive()
    {
        m_autoRemove = true;
    }

    /// <summary>
    /// Update frame per second.
    /// </summary>
    void Update()
    {
        if (m_autoRemove)
        {
            AutoRemove();
        }
    }
    void OnDestroy()
    {
        // Untracking first keeps ParticleSystemManager from holding a destroyed object.
        EffectManager.instance.Destroy(this);

        for (int i = 0; i < m_timeTask.Count; ++i)
        {
            TimeTaskManager.instance.RemoveTask(m_timeTask[i]);
        }
        m_timeTask.Clear();
    }

    /// <summary>
    /// 绑定模型
    /// </summary>
    /// <param name="go"></param>
    public void LockMesh(GameObject go)
    {
        // Same placement as the bound branch of the EffectGroup Action methods: child of go at its
        // origin with no rotation.
        transform.parent = go.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler(Vector3.zero);
    }

    /// <summary>
    /// 经过指定时间后过毁
    /// </summary>
    /// <param name="time"></param>
    public void AutoRemoveByTime(float time)
    {
        // A one-shot task after the given number of seconds. Its removal also cancels the other
        // tasks.
        m_timeTask.Add(TimeTaskManager.instance.AddTask(delegate(object f)
        {
            EffectManager.instance.Remove(this);

        }, time, null));
    }

    /// <summary>
    /// 循环一次后自动移除
    /// </summary>
    public void AutoRemoveByLoopOnce()
    {
        m_isLoop = true;

        // Before Complete, m_maxTime is still 0, so only the flag is set here and Complete
        // schedules the removal. Afterwards m_maxTime is above 0, so the task is scheduled at
        // once.
        if (0 < m_maxTime)
        {
            m_timeTask.Add(TimeTaskManager.instance.AddTask(delegate(object f)
            {
                EffectManager.instance.Remove(this);
            }, m_maxTime, null));
        }        
    }
}
