/*
 * Fills the copy detail view (description, entry level, boss name and portrait, remaining count)
 * for a copy map chosen through the UI event system. Awake subscribes SetInfo to the select event
 * and Ref to the refresh event, and OnDestroy removes both. Ref reapplies the map stored by the
 * last SetInfo call, so a refresh redraws the last selection.
 */
using System;
using UnityEngine;
using UnityCommon.DebugTools;
using SingleInstance;

public class UICopyInfo : MonoBehaviour
{
    [SerializeField]
    UILabel m_info;
    [SerializeField]
    UILabel m_bossName;
    [SerializeField]
    UILabel m_level;
    [SerializeField]
    UILabel m_chance;
    [SerializeField]
    UISprite m_bossSpr;

    CopyMap m_map;

    void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<CopyMap>(UIEventEnum.CopyMap_Selete, SetInfo);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.CopyMap_RefreshSelete, Ref);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<CopyMap>(UIEventEnum.CopyMap_Selete, SetInfo);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.CopyMap_RefreshSelete, Ref);
    }

    void SetInfo(CopyMap map)
    {
        m_map = map;
        string info = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(map.m_info.m_info);
        m_info.text = info;
        m_level.text = map.m_info.m_enterLevel.ToString();
        // A boss name id of 0 means no boss: the boss label and portrait are left as the previous
        // map set them.
        if (map.m_info.m_bossName != 0)
        {
            m_bossName.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(map.m_info.m_bossName);
            string[] ids = map.m_info.m_boss_id.Split(',');
            // The first id is used for the portrait. For example "1001,1002"
            // gives 1001, and "1001" alone gives 1001.
            if (ids.Length > 0 && string.IsNullOrEmpty(ids[0]) == false)
            {
                // Only the first id is parsed, with int.Parse, so it must be numeric.
                MonsterPropertyDef mdef = SingleInstance.SingleInstance<MonsterPropertyDefManager>.instance.GetDataByID(int.Parse(ids[0]));
                if (mdef == null)
                {
                    DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Default, "策划配的怪物 ID" + ids[0] + " 没找到,报BUG，找策划", true);
                }
                else
                {
                    m_bossSpr.spriteName = mdef.m_head;
                }
            }
        }
        // The remaining count is written on every call, with or without a boss.
        m_chance.text = map.m_remainCount.ToString();
    }

    void Ref()
    {
        SetInfo(m_map);
    }
}
