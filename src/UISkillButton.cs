using UnityEngine;

public class UISkillButton : MonoBehaviour
{
    [SerializeField]
    UILabel m_name;
    [SerializeField]
    UISprite m_icon;
    [SerializeField]
    UISkillButtonDragItem m_item;

    public void SetIcon(SkillDef def)
    {
        if (def != null)
        {
            m_name.text = def.m_name;
            m_icon.spriteName = def.m_icon;
        }
        // The lines above only dereference def when it is set, so a null def reaches this
        // check.
        if (def == null)
        {
            m_item.enabled = false;
        }
        m_item.m_def = def;
    }
}
