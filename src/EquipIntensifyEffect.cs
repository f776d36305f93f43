/*
 * Keeps one strengthening particle effect per item ID. CheakAndAddEffect turns a strengthening
 * level into an effect name using fixed thresholds, plays that effect through EffectManager,
 * places it under the given transform and records it in a dictionary keyed by the ID. RemoveEffect
 * destroys and forgets the effect for an ID. The dictionary is the shared state: an ID gets a new
 * effect only after RemoveEffect or Clear has dropped its old entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipIntensifyEffect : SingleInstance.SingleInstance<EquipIntensifyEffect>
{
    const string m_EffectLevle1 = "ui_qianghua_1";
    const string m_EffectLevle2 = "ui_qianghua_2";
    const string m_EffectLevle3 = "ui_qianghua_3";
    const string m_EffectLevle4 = "ui_qianghua_3";

    const int m_StrongLevel1 = 3;
    const int m_StrongLevel2 = 5;
    const int m_StrongLevel3 = 7;
    const int m_StrongLevel4 = 15;

    /// <summary>
    /// Maps an item ID to the particle placed for it; while an ID is present here, further calls
    /// for that ID add nothing.
    /// </summary>
    Dictionary<long, ParticleSystemBase> m_EffectDic;

    /// <summary>
    /// Applied as localScale after reparenting, so it is relative to the parent's scale.
    /// </summary>
    Vector3 m_EffectScale = new Vector3(500, 500, 500);

    public EquipIntensifyEffect()
    {
        m_EffectDic = new Dictionary<long, ParticleSystemBase>();
    }

    /// <summary>
    /// 检查当前物品强化等级是否产生物品特效，并添加到界面显示上
    /// </summary>
    /// <param name="_strongLevel">当前物品的强化等级</param>
    /// <param name="_parent">特效显示的父类对象</param>
    /// <param name="_uuID">当前物品的ID</param>
    public GameObject CheakAndAddEffect(int _strongLevel, Transform _parent, long _uuID)
    {
        if (_parent == null)
        {
            return null;
        }

        string strEffect = string.Empty;
        // The bands are half-open. Levels 3–4 pick the first effect, 5–6 the second, 7–14 the
        // third, and 15 or more the fourth. Level 6, for example, passes 5 <= 6 < 7. Levels below
        // 3, including 0 and negatives, leave strEffect empty and nothing is played.
        if (_strongLevel >= m_StrongLevel1 && _strongLevel < m_StrongLevel2)
        {
            strEffect = m_EffectLevle1;
        }
        else if (_strongLevel >= m_StrongLevel2 && _strongLevel < m_StrongLevel3)
        {
            strEffect = m_EffectLevle2;
        }
        else if (_strongLevel >= m_StrongLevel3 && _strongLevel < m_StrongLevel4)
        {
            strEffect = m_EffectLevle3;
        }
        else if (_strongLevel >= m_StrongLevel4)
        {
            strEffect = m_EffectLevle4;
        }

        if (strEffect != string.Empty)
        {
            // A repeat call for an ID already in the dictionary returns null and leaves the
            // existing effect as it is, even if the level now falls in another band.
            if (!m_EffectDic.ContainsKey(_uuID))
            {
                ParticleSystemBase particle = SingleInstance.SingleInstance<EffectManager>.instance.Play<ParticleSystemBase>(strEffect, 1f);
                // Scale and position are set after the parent is assigned, so both are local to
                // _parent.
                particle.transform.parent = _parent;
                
                particle.transform.localScale = m_EffectScale;
                particle.transform.localPosition = Vector3.zero;

                particle.gameObject.AddComponent<ParticleRenderQueue>();

                m_EffectDic.Add(_uuID, particle);
                return particle.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// 删除指定物品的特效
    /// </summary>
    /// <param name="_uuID">当前物品的ID</param>
    public void RemoveEffect(long _uuID)
    {
        if (m_EffectDic.ContainsKey(_uuID))
        {
            // Both the stored component and its GameObject are checked before destroying; the
            // entry leaves the dictionary in either case.
            if (m_EffectDic[_uuID] != null && m_EffectDic[_uuID].gameObject != null)
            {
                GameObject.DestroyImmediate(m_EffectDic[_uuID].gameObject);
            }
            m_EffectDic.Remove(_uuID);
        }
    }

    /// <summary>
    /// 清空字典
    /// </summary>
    public void Clear()
    {
        // Only empties the dictionary; effect objects created earlier are not destroyed here, and
        // their IDs can receive new effects afterwards.
        m_EffectDic.Clear();
    }
}
