/*
 * Passive-skill tab button sharing the SkillType_Click event with the other skill tabs, where each
 * tab's Reset highlights it only when the broadcast type is its own. Unlike the active and set
 * tabs, Click first checks whether the function is unlocked.
 */
using UnityEngine;

public class PassivitySkillButton : MonoBehaviour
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
        if (type != SkillType.Passivity)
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
        // While Passivity_Skill is locked, only the unlock hint shows and no event is raised, so
        // every tab keeps its current highlight.
        if(!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Passivity_Skill))
        {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Passivity_Skill);
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<SkillType>(UIEventEnum.SkillType_Click, SkillType.Passivity);//被动技能
        }
    }
}
