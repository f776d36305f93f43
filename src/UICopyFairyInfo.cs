/*
 * Lists, one per line in a label, the distinct names of the monsters configured for the current
 * map. Start subscribes Ref to the fairyland-init UI event and OnDestroy removes it, so every such
 * event rebuilds the label from the map's monster config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SingleInstance;

public class UICopyFairyInfo : MonoBehaviour
{
    [SerializeField]
    UILabel m_bossName;
    Dictionary<int, string> dic_name = new Dictionary<int, string>();
    List<string> nameList = new List<string>();

    void Start()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.CopyMap_fairylandInit, Ref);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.CopyMap_fairylandInit, Ref);
    }

    public void Ref()
    {
        nameList.Clear();
        m_bossName.text = string.Empty;
        MonsterXmlConfig moni = SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapData.Get<MonsterXmlConfig>();
        foreach (MonsterInfo data in moni.Data)
        {
            MonsterPropertyDef mpdef = SingleInstance.SingleInstance<MonsterPropertyDefManager>.instance.GetDataByID(data.id);
            // Monsters with no definition are skipped, and a repeated name appears once, in
            // first-seen order.
            if (mpdef != null && !nameList.Contains(mpdef.m_name))
            {
                nameList.Add(mpdef.m_name);
            }
        }

        for (int i = 0; i < nameList.Count; i++)
        {
            m_bossName.text += nameList[i] + "\n";
        }
    }
}
