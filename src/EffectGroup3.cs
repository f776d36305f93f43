/*
 * Sends an effect from a game object toward a target point along a fixed direction. The effect
 * moves on each task tick, and it is removed when the object is gone or inactive or when its
 * particles and animators have finished.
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
/// EffectGroup3, 击中目标
/// </summary>
public class EffectGroup3 : EffectBase
{
    public void Action(GameObject go, Vector3 targetPosition, float moveSpeed, bool isBind = false )
    {
        if (go != null)
        {
            if (isBind)
            {
                // When bound, the effect starts at go's origin, and each tick's step is added to
                // its position relative to go.
                transform.parent = go.transform;
                transform.localPosition = Vector3.zero;
                transform.LookAt(targetPosition);
            }
            else
            {
                transform.parent = EffectManager.instance.root;
                transform.position = go.transform.position;
                transform.LookAt(targetPosition);
            }

            // A zero or negative speed falls back to 1, so speed -2 moves 0.03 units per tick.
            if (0 >= moveSpeed)
            {
                moveSpeed = 1;
            }

            // The direction points from go toward the target, which is where the
            // effect looks. It is computed once, and each tick moves moveSpeed*0.03 units, so
            // speed 5 gives 0.15 units per tick.
            Vector3 direction = (targetPosition - go.transform.localPosition).normalized;
            m_timeTask.Add(TimeTaskManager.instance.AddTask(f =>
            {
                if (null == go || !go.activeSelf)
                {
                    EffectManager.instance.Remove(this);
                }
                else
                {
                    // The step changes the local position, so unbound effects move in the effect
                    // root's space.
                    transform.localPosition = transform.localPosition + direction * moveSpeed * 0.03f;
                }
            }, float.MaxValue, 0.03f, () =>
            {

            }));

            // When the particles and animators finish, the Update polling removes the effect, even
            // if it has not reached the target.
            AutoRemoveActive();            
        }
    }
}
