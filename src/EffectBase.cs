/*
 * Empty abstract base for the EffectGroup classes, adding nothing to ParticleSystemBase.
 */
using UnityEngine;
using SingleInstance;
using UnityCommon;
using UnityCommon.ResourceManagement.Client_1;
using Common.Pool.Unity;
using UnityCommon.ResourceManagement.Common_3;
using UnityCommon.DebugTools;


public abstract class EffectBase : ParticleSystemBase
{
}
