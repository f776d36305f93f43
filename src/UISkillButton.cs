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
        m_name.text = def.m_name;
        m_icon.spriteName = def.m_icon;
        // The two lines above have already dereferenced def, so a null def throws before this
        // check is reached.
        if (def == null)
        {
            m_item.enabled = false;
        }
        m_item.m_def = def;
    }
}
