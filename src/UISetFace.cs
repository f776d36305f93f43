/*
 * Shows the equipped skill slots as icons, and closes itself once a skill is selected or a slot is
 * clicked. Open activates m_face and runs Refresh, which reads the player's slot array. A slot
 * holding 0 hides its icon, and any other value is looked up in SkillDefManager for its icon name.
 * Both event handlers are registered in Start and removed in OnDestroy.
 */
using UnityEngine;
using SingleInstance;

public class UISetFace : MonoBehaviour
{
    [SerializeField]
    GameObject m_face;

    [SerializeField]
    UISprite[] m_icons;


    void Start()
    {
        SingleInstance<UIEventManager>.instance.AddEvent<int>(UIEventEnum.SkillSlot_OnClick, ClickSetSlot);
        SingleInstance<UIEventManager>.instance.AddEvent<Skill>(UIEventEnum.Skill_Selete, OnSelete);
    }

    private void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent<int>(UIEventEnum.SkillSlot_OnClick, ClickSetSlot);
        SingleInstance<UIEventManager>.instance.RemoveEvent<Skill>(UIEventEnum.Skill_Selete, OnSelete);
    }
    public void Open()
    {
        m_face.gameObject.SetActive(true);
        Refresh();
    }
    public void Close()
    {
        m_face.gameObject.SetActive(false);
    }

    private void OnSelete(Skill skill)
    {
        Close();
    }



    void Refresh()
    {
        int[] slots = SingleInstance<GameGlobalData>.instance.playerData.m_skill.slot;

        // m_icons must have at least as many entries as the slot array, because both are indexed
        // by the same i.
        for (int i = 0; i < slots.Length; i++)
        {
            if (slots[i] == 0)
            {
                m_icons[i].gameObject.SetActive(false);
            }
            else
            {
                m_icons[i].gameObject.SetActive(true);
                SkillDef def = SingleInstance<SkillDefManager>.instance.GetDataByID(slots[i]);
                m_icons[i].spriteName = def.m_icon;
            }
        }
    }

    private void ClickSetSlot(int index)
    {
        Close();
    }
}
