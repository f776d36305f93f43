/*
 * Active-skill tab button. Click broadcasts SkillType_Click with SkillType.Actively, and every
 * button subscribed to that event runs its Reset, so this one is highlighted only when the
 * broadcast type is Actively.
 */
using UnityEngine;

public class ActivelySkillButton : MonoBehaviour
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
        // Any other type restores the normal sprite and the equal-channel 0.886 label colour;
        // MakePixelPerfect resizes the background to the sprite just set.
        if (type != SkillType.Actively)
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
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<SkillType>(UIEventEnum.SkillType_Click, SkillType.Actively);//主动技能
    }
}
