/*
 * Forwards Refresh_SkillList events to the skill list with the default row of 1. It also sets a
 * text label, turning each literal "/n" in it into a line break.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class UISkillListRef : MonoBehaviour
{
    [SerializeField]
    UISkillList m_list;
    [SerializeField]
    UILabel m_text;
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<List<Skill>, SkillType>(UIEventEnum.Refresh_SkillList, Refresh);
        m_text.text = Helpers.Language(320981).Replace("/n", "\n");
    }
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<List<Skill>, SkillType>(UIEventEnum.Refresh_SkillList, Refresh);
    }
    void Refresh(List<Skill> list, SkillType type)
    {
        m_list.Ref(list, type);
    }
}
