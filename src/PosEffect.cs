/*
 * A DirEffect that frees itself to the pool as PosEffect instead of DirEffect.
 */
using UnityEngine;
using SingleInstance;
using UnityCommon;
using UnityCommon.ResourceManagement.Client_1;
using Common.Pool.Unity;
using UnityCommon.ResourceManagement.Common_3;

public class PosEffect : DirEffect
{
    public override void Remove()
    {
        Remove<PosEffect>(this);
    }
}
