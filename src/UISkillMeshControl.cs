/*
 * Switches the skill screen between its list/info view and its slots/buttons view when
 * OpenInterFace delivers a skill type. Passivity and Actively show the list and info; any other
 * type shows the slots and buttons. The movie panel is hidden on every switch, and Awake calls its
 * Add so that it receives SkillMovie_Show events.
 */
using UnityEngine;
using SingleInstance;

public class UISkillMeshControl : MonoBehaviour
{

    [SerializeField]
    GameObject m_skillList;
    [SerializeField]
    GameObject m_skillInfo;
    [SerializeField]
    GameObject m_skillSlots;
    [SerializeField]
    GameObject m_skillButtons;
    [SerializeField]
    SkillMoviePanel m_skillMovie;
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<SkillType>(UIEventEnum.OpenInterFace, OpenInterface);
        m_skillMovie.Add();
    }
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<SkillType>(UIEventEnum.OpenInterFace, OpenInterface);
    }

    void OpenInterface(SkillType type)
    {
        m_skillMovie.gameObject.SetActive(false);
        if (type == SkillType.Passivity || type == SkillType.Actively)
        {
            m_skillSlots.gameObject.SetActive(false);
            m_skillButtons.gameObject.SetActive(false);
            m_skillInfo.gameObject.SetActive(true);
            m_skillList.gameObject.SetActive(true);
        } 
        else
        {
            m_skillSlots.gameObject.SetActive(true);
            m_skillButtons.gameObject.SetActive(true);
            m_skillInfo.gameObject.SetActive(false);
            m_skillList.gameObject.SetActive(false);
        }

    }
}
