/*
 * Singleton that keeps a persistent root object for effects and passes play and removal calls on
 * to ParticleSystemManager. Play gets a pooled, tracked effect by name and parks it at the root's
 * origin, where the caller then places it. Remove and Destroy untrack effects, and only Remove
 * also stops them and returns them to the pool.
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
/// 子类使用泛型时，不要加泛型限制，应该在这个里面都添加限制
/// </summary>
public class EffectManager : SingleInstance.SingleInstance<EffectManager>
{
    private GameObject m_root;

    public EffectManager()
    {
        // The root is made in the constructor and, with DontDestroyOnLoad, outlives scene loads.
        // Its offset of (-100,0,-100) is where a newly played effect appears until it is placed.
        m_root = new GameObject("EffectManager");
        m_root.transform.localPosition = new Vector3(-100, 0, -100);
        MonoBehaviour.DontDestroyOnLoad(m_root);
    }


    public Transform root
    {
        get
        {
            // Unity's null check also treats a destroyed root as null, so in that case effects get
            // no parent.
            return (null != m_root) ? m_root.transform : null;
        }
    }

    /// <summary>
    /// 播放
    /// </summary>
    /// <param name="name"></param>
    public T Play<T>(string name, float speed = 1) where T : ParticleSystemBase
    {
        T retValue = null;

        // An empty or null name logs an error and returns null, so callers must check the result.
        if (string.IsNullOrEmpty(name))
        {
            DebugHelper.LogError(DebugTypeEnum.Effect, "Name of effect is the empty string.");
            return retValue;
        }

        retValue = ParticleSystemManager.instance.Play<T>(name, speed);
        if (null != retValue)
        {
            // The reset places the new effect at the root's origin with no rotation, which is
            // world (-100,0,-100).
            retValue.transform.parent = root;
            retValue.transform.localPosition = Vector3.zero;
            retValue.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else
        {
            DebugHelper.LogError(DebugTypeEnum.Effect, string.Format("effect {0} get null.", name));
        }
        
        return retValue;
    }

    /// <summary>
    /// 删除特效
    /// </summary>
    /// <param name="psb"></param>
    public void Remove(ParticleSystemBase psb)
    {
        // A null argument is used to clean up: the manager drops null or destroyed entries
        // instead.
        if (null == psb)
        {
            ParticleSystemManager.instance.Proofread();
            return;
        }

        ParticleSystemManager.instance.Remove(psb);
    }

    /// <summary>
    /// 删除所有特效
    /// </summary>
    public void Remove()
    {
        ParticleSystemManager.instance.Remove();
    }

    public void Destroy(ParticleSystemBase psb)
    {
        // Only untracks the effect, with no stop and no return to the pool, for objects that are
        // already being destroyed.
        ParticleSystemManager.instance.Destroy(psb);
    }
}
