/*
 * Switches a button and a set of sprites between two looks. Normal enables the button and gives
 * each target its normal sprite name and colour. Disabled turns the button off and applies the
 * disabled name and colour. Entries without a target are skipped, and both colours default to
 * white. With ExecuteInEditMode and the context menu entries, both looks can be applied in the
 * editor.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/NGUI SpriteGroup")]
public class UISpriteGroup : MonoBehaviour
{

    [SerializeField]
    public UIButton m_button;

    [System.Serializable]
    public class SpriteGroup
    {
        [SerializeField]
        public UISprite m_target;

        [SerializeField]
        public string m_normal;

        [SerializeField]
        public string m_disabled;

        [SerializeField]
        public Color m_normalColor = Color.white;

        [SerializeField]
        public Color m_disabledColor = Color.white;
    }
    [SerializeField]
    public List<SpriteGroup> m_group;

    protected virtual void Start() 
    {
        
    }

    [ContextMenu("Normal")]
    public void Normal ()
    {
        // The button is optional; when none is set, only the sprites change.
        if (m_button != null)
            m_button.isEnabled = true;

        // m_group itself must be non-null here; only individual targets are checked.
        for ( int i = 0; i < m_group.Count; i++ )
        {
            if ( m_group[i].m_target != null )
            {
                m_group[i].m_target.spriteName = m_group[i].m_normal;
                m_group[i].m_target.color = m_group[i].m_normalColor;
            }
        }
    }

    [ContextMenu("Disabled")]
    public void Disabled()
    {
        if (m_button != null)
            m_button.isEnabled = false;

        for (int i = 0; i < m_group.Count; i++)
        {
            if (m_group[i].m_target != null)
            {
                m_group[i].m_target.spriteName = m_group[i].m_disabled;
                m_group[i].m_target.color = m_group[i].m_disabledColor;
            }
        }
    }
}
