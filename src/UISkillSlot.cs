/*
 * Displays one skill slot. Awake caches the icon's SkillMask, and SetSkill stores a skill
 * definition, hands it to the drag item, enables dragging only for a non-null definition, and
 * shows its icon or hides the icon when the slot is empty.
 */
using UnityEngine;

public class UISkillSlot : MonoBehaviour {

    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UISprite m_icon;

    [SerializeField]
    public int m_index;

    [SerializeField]
    public UISkillButtonDragItem m_item;

    public SkillDef m_def;

    private SkillMask m_sm;

	// Use this for initialization
	void Awake () {
		
        if(m_icon != null)
        {
            m_sm = m_icon.GetComponent<SkillMask>();

            m_sm.Set();
        }
	}

    /// <summary>
    /// 设置技能
    /// </summary>
    public void SetSkill(SkillDef def)
    {
        m_def = def;

        if (def == null)
        {
            m_item.enabled = false;
        }
        else
        {
            m_item.enabled = true;
        }

        m_item.m_def = def;

        // Depends on Awake having found an icon, because m_sm stays null otherwise.
        m_sm.Set();


        if (def != null)
        {
            m_icon.gameObject.SetActive(true);
            m_icon.spriteName = def.m_icon;
        }
        else
        {
            m_icon.gameObject.SetActive(false);
        }
    }	
}
