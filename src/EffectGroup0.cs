/*
 * Places an effect on a game object once and removes the effect when that object is destroyed or
 * deactivated. targetPosition and moveSpeed take no part in the placement.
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


public class EffectGroup0 : EffectBase
{
    /// <summary>
    /// 动态安置，每帧同步位置
    /// </summary>
    /// <param name="go"></param>
    /// <param name="targetPosition"></param>
    /// <param name="moveSpeed"></param>
    /// <param name="isBind"></param>
    public void Action(UnityEngine.GameObject go, Vector3 targetPosition, float moveSpeed, bool isBind = false)
    {
        if (go != null)
        {
            // When bound, the effect is a child of go at go's origin with no local rotation, so it
            // moves with go.
            if (isBind)
            {
                transform.parent = go.transform;
                transform.localPosition = Vector3.zero;
                transform.localRotation = Quaternion.Euler(Vector3.zero);
            }
            else
            {
                // When unbound, the effect sits under the effect root at go's world position and
                // keeps that spot after placement.
                transform.parent = EffectManager.instance.root;
                transform.position = go.transform.position;
                transform.localRotation = go.transform.localRotation;
            }

            // The task only watches go. It is kept in m_timeTask, so removing the effect also
            // cancels it. AutoRemoveActive is not called, so ended particles do not remove the
            // effect.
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
    }
}
