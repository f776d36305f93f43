/*
 * Places an effect a fixed distance in front of a game object, or at the object's origin when
 * bound. It removes the effect when the object is gone or inactive, or when its particles and
 * animators have finished.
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


public class EffectGroup2 : EffectBase
{
    /// <summary>
    /// 攻击前方距离（固定）
    /// </summary>
    /// <param name="go"></param>
    /// <param name="distance"></param>
    /// <param name="isBind"></param>
    public void Action(UnityEngine.GameObject go, float distance, bool isBind = false)
    {        
        if (go != null)
        {
            if (isBind)
            {
                // When bound, the effect sits at go's origin and distance is not used.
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
                // The point is distance units along go's forward. TransformPoint applies go's
                // scale, so distance 3 on a go scaled 2 lands 6 world units ahead.
                transform.parent = EffectManager.instance.root;
                // TransformPoint returns a world point, so it is assigned as the world position.
                // The root's offset at (-100,0,-100) therefore does not shift the effect in
                // world space.
                transform.position = go.transform.TransformPoint(Vector3.forward * distance);
                transform.localRotation = go.transform.localRotation;

                // This task only checks go, so the effect stays at the point chosen above even
                // when go moves.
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

            // Removal also happens through the Update polling once the particles and animators
            // have finished.
            AutoRemoveActive();
        }
    }
}
