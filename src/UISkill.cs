/*
 * Sets the skill panel's opening tab by raising SkillType_Click with m_startType. When the
 * resource load reports success, MeshInitOver raises the event and sets b_Init, so the next Show
 * skips its own raise once; later Shows raise it themselves. Hide resets the start type to
 * Actively and resets the shared static m_rowIndex, which UISkillList reads, to 1.
 */
using UnityEngine;
using SingleInstance;
public class UISkill : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    const string Name = "UISkill";
    public SkillType m_startType = SkillType.Actively;

    private bool b_Init = false;

    public static int m_rowIndex = 1;

    void Start()
    {
        name = Name;
        InitResource(Name, MeshInitOver);
    }

    public override bool IsShield()
    {
        return true;
    }
    public override void Show()
    {
        base.Show();
        if (b_Init)
        {
            b_Init = false;
            return;
        }
        SingleInstance<UIEventManager>.instance.OnEvent<SkillType>(UIEventEnum.SkillType_Click, m_startType);
    }

    public override void Hide()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Skill_Shader);
        base.Hide();
        m_startType = SkillType.Actively;
        m_rowIndex = 1;
    }


    public void SetType(SkillType t)
    {
        m_startType = t;
        SingleInstance<UIEventManager>.instance.OnEvent<SkillType>(UIEventEnum.SkillType_Click, m_startType);
    }
    void MeshInitOver(bool b)
    {
        if (b)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<SkillType>(UIEventEnum.SkillType_Click, m_startType);
            b_Init = true;
        }
    }

}
