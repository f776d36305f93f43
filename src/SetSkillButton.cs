/*
 * Settings tab of the skill panel: Click broadcasts SkillType.Set on SkillType_Click, and Reset,
 * subscribed from Awake to OnDestroy, swaps the sprite and label colour so this button is
 * highlighted only for SkillType.Set.
 */
using UnityEngine;

public class SetSkillButton : MonoBehaviour
{
    public UILabel m_label;
    public UISprite m_bg;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<SkillType>(UIEventEnum.SkillType_Click, Reset);
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<SkillType>(UIEventEnum.SkillType_Click, Reset);
    }

    private void Reset(SkillType type)
    {
        // MakePixelPerfect after each swap resizes the background to the chosen sprite.
        if (type != SkillType.Set)
        {
            m_bg.spriteName = "1button_mingcheng2";
            m_label.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
            m_bg.MakePixelPerfect();
        }
        else
        {
            m_bg.spriteName = "1button_mingcheng1";
            m_label.color = new Color(0.93333334f, 0.7882353f, 0.4f);
            m_bg.MakePixelPerfect();
        }
    }

    public void Click()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<SkillType>(UIEventEnum.SkillType_Click, SkillType.Set);
    }
}
