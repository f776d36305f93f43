/*
 * Fills the skill button list when the SetSkillButton event delivers skills. CreateNode sizes the
 * list; the first skill goes to the template node m_node, and skill i after it goes to
 * m_createNode[i - 1], e.g. the third skill goes to m_createNode[1].
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class UISkillButtonList : UINodeList<UISkillButton>
{
    void Awake()
    {
        base.Awake();
        SingleInstance<UIEventManager>.instance.AddEvent<List<Skill>>(UIEventEnum.SetSkillButton, SetList);
    }

    void OnDestroy()
    {
        base.OnDestroy();
        SingleInstance<UIEventManager>.instance.RemoveEvent<List<Skill>>(UIEventEnum.SetSkillButton, SetList);
    }
    void SetList(List<Skill> list)
    {
        CreateNode(list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            SkillDef s = list[i].GetInfo();
            if (i == 0)
            {
                m_node.SetIcon(s);
            }
            else
            {
                UISkillButton button = m_createNode[i - 1];
                button.SetIcon(s);
            }
        }



    }

}
