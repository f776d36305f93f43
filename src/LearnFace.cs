/*
 * Shows the m_face object when an Open_LearnFace event delivers a Skill and hides it again on
 * Close; the listener is added in Awake and removed in OnDestroy, so destroyed instances stop
 * receiving it.
 */
using UnityEngine;

public class LearnFace : MonoBehaviour
{
    [SerializeField]
    private GameObject m_face;
    [SerializeField]
    private NeedItemSlot m_slot1;
    [SerializeField]
    private NeedItemSlot m_slot2;
    [SerializeField]
    private UIButton m_learnBtn;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<Skill>(UIEventEnum.Open_LearnFace, Open);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<Skill>(UIEventEnum.Open_LearnFace, Open);
    }

    private void Open(Skill skill)
    {
        m_face.SetActive(true);
        SkillDef def = skill.GetInfo();
    }

    public void Close()
    {
        m_face.SetActive(false);
    }
}
