/*
 * Sets an effect at a game object's position and removes it when the object is gone or inactive,
 * or when its particles and animators have finished.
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
using Common.Callback;
using Common.Pool;


/// <summary>
/// 靠预制安放
/// </summary>
public class EffectGroup1 : EffectBase
{
    /// <summary>
    ///  特效落地, 只更新一次
    /// </summary>
    /// <param name="go"></param>    
    /// <param name="isBind">是否绑定节点</param>
    public void Action(UnityEngine.GameObject go, bool isBind = false)
    {
        if (go != null)
        {
            if (isBind)
            {
                // The child follows go through the hierarchy, so its task only has to check
                // whether go is still there.
                transform.parent = go.transform;
                transform.localPosition = Vector3.zero;
                transform.localRotation = Quaternion.Euler(Vector3.zero);

                m_timeTask.Add(TimeTaskManager.instance.AddTask(f =>
                {
                    if (null == go || !go.activeSelf)
                    {
                        EffectManager.instance.Remove(this);
                    }
                }, float.MaxValue, 0.03f, () =>
                {

                }));
            }
            else
            {
                // The unbound effect hangs under the effect root, and its task copies go's
                // position and rotation again on each tick.
                transform.parent = EffectManager.instance.root;
                transform.position = go.transform.position;
                transform.localRotation = go.transform.localRotation;

                m_timeTask.Add(TimeTaskManager.instance.AddTask(f =>
                {
                    if (null == go || !go.activeSelf)
                    {
                        EffectManager.instance.Remove(this);
                    }
                    else
                    {
                        // The world position is copied, so the offset effect root does not shift it.
                        transform.position = go.transform.position;
                        transform.localRotation = go.transform.localRotation;
                    }
                }, float.MaxValue, 0.03f, () =>
                {

                }));
            }            

            // The Update polling then also removes the effect once no particle is alive and every
            // animator has passed its first play.
            AutoRemoveActive();
        }
    }    
}
