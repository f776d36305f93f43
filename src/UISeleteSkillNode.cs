/*
 * Fills one skill entry's icon, name, explanation and level label from the skill's definition. The
 * level text is "LV." plus m_level, e.g. "LV.3", in both the learned and the unlearned branch.
 */
using UnityEngine;

public class UISeleteSkillNode : MonoBehaviour
{
    [SerializeField]
    UISprite m_icon;
    [SerializeField]
    UILabel m_name;
    [SerializeField]
    UILabel m_lv;
    [SerializeField]
    UILabel m_message;

    public void SetNode(Skill skill)
    {

        SkillDef def = skill.GetInfo();

        m_icon.spriteName = def.m_icon;
        m_name.text = def.m_name;
        m_message.text = def.m_explain;
        if (skill.IsLearn())
        {

                m_lv.text = "LV." + def.m_level;
                
            
        }
        else
        {
            m_lv.text = "LV." + def.m_level;
        }
    }
}
