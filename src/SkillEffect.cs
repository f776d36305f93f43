/*
 * Plays the effect configured for a skill on a game object. It looks up the skill by id, and the
 * skill's effect type picks both the effect class and how the effect is placed. The types are: 0,
 * an effect set at the object; 1, an effect a fixed distance ahead; 2, a moving effect aimed at a
 * point ahead; 3, a moving effect aimed at a target object. Any other effect type plays nothing. A
 * missing skill or a failed play is only logged.
 */
using UnityEngine;
using System;
using SingleInstance;
using UnityCommon;
using UnityCommon.ResourceManagement.Client_1;
using Common.Pool.Unity;
using UnityCommon.ResourceManagement.Common_3;
using Client;
using Common.Configuration;
using UnityCommon.DebugTools;

public class SkillEffect
{
    /// <summary>
    /// play skill
    /// </summary>
    /// <param name="go"></param>
    public static void Play(GameObject go, int useId, GameObject target = null, bool isCast=false)
    {
        if (null == go)
        {
            return;
        }

        SkillDef skillDef = SkillDefManager.instance.GetDataByID(useId);

        if (null != skillDef)
        {
            // The def's speed is set to 1 before any branch, so every effect here plays at speed 1
            // whatever the def held.
            skillDef.m_speed = 1;

            switch (skillDef.m_effectType)
            {
                case 0:
                    {
                        // Only type 0 uses the recipient resource: the caster effect when isCast
                        // is true, and the recipient effect otherwise.
                        if (isCast)
                        {
                            EffectGroup1 effect = EffectManager.instance.Play<EffectGroup1>(skillDef.m_casterRes, skillDef.m_speed);
                            if (null != effect)
                            {
                                // The unbound form follows go's position and rotation on every
                                // task tick.
                                effect.Action(go, false);
                            }
                            else
                            {
                                DebugHelper.Log(DebugTypeEnum.Skill, string.Format("技能ID{0} 效果名是{1}", useId, skillDef.m_casterRes));
                            }
                        }
                        else
                        {
                            EffectGroup1 effect = EffectManager.instance.Play<EffectGroup1>(skillDef.m_recipientRes, skillDef.m_speed);
                            if (null != effect)
                            {
                                effect.Action(go, false);
                            }
                            else
                            {
                                DebugHelper.Log(DebugTypeEnum.Skill, string.Format("技能ID{0} 效果名是{1}", useId, skillDef.m_recipientRes));
                            }
                        }
                    }
                    break;
                case 1:
                    {
                        EffectGroup2 effect = EffectManager.instance.Play<EffectGroup2>(skillDef.m_casterRes, skillDef.m_speed);
                        if (null != effect)
                        {
                            // The effect is placed m_distance ahead along go's forward and stays
                            // there.
                            effect.Action(go, skillDef.m_distance);
                        }
                        else
                        {
                            DebugHelper.Log(DebugTypeEnum.Skill, string.Format("技能ID{0} 效果名是{1}", useId, skillDef.m_casterRes));
                        }
                    }
                    break;
                case 2:
                    {
                        EffectGroup3 effect = EffectManager.instance.Play<EffectGroup3>(skillDef.m_casterRes, skillDef.m_speed);
                        if (null != effect)
                        {                            
                            // The aim point is m_distance ahead of go: with go at the origin
                            // facing +z and scale 1, distance 5 gives (0,0,5).
                            effect.Action(go, go.transform.TransformPoint(Vector3.forward * skillDef.m_distance), skillDef.m_moveSpeed);
                        }
                        else
                        {
                            DebugHelper.Log(DebugTypeEnum.Skill, string.Format("技能ID{0} 效果名是{1}", useId, skillDef.m_casterRes));
                        }
                    }
                    break;
                case 3:
                    {
                        // Type 3 needs a target, and without one nothing plays.
                        if (null != target)
                        {
                            EffectGroup3 effect = EffectManager.instance.Play<EffectGroup3>(skillDef.m_casterRes, skillDef.m_speed);
                            if (null != effect)
                            {
                                // Target's world position is used as the aim point.
                                effect.Action(go, target.transform.position, skillDef.m_moveSpeed);
                            }
                            else
                            {
                                DebugHelper.Log(DebugTypeEnum.Skill, string.Format("技能ID{0} 效果名是{1}", useId, skillDef.m_casterRes));
                            }
                        }
                        else
                        {
                            DebugHelper.Log(DebugTypeEnum.Skill, string.Format("技能ID{0}选择的目标为NULL", useId));
                        }
                    }                        
                    break;
            }
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Skill, string.Format("技能ID{0}不存在", useId));
        }
    }    
}
