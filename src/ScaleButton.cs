/*
 * Swaps a button's sprite and label color between a normal look and a pressed look. Awake records
 * the sprite already set on m_back as the normal sprite. ClickState applies the pressed sprite and
 * color, and Release and NormalState both restore the normal ones.
 */
using UnityCommon.DebugTools;
using UnityEngine;

public class ScaleButton : MonoBehaviour
{
    public delegate void VoidGate();
    [SerializeField]
    private UISprite m_back;
    [SerializeField]
    private string m_clickSpriteName;//点击时候按钮的图集名称
    [SerializeField]
    private UILabel m_text;
    [SerializeField]
    private Color m_normalColor;
    [SerializeField]
    private Color m_clickColor;
    [SerializeField]
    private UIEventEnum m_enum;

    /// <summary>
    /// Holds the sprite m_back had at Awake; it stays empty when m_back is unassigned.
    /// </summary>
    private string m_nomalSpriteName = string.Empty;

    private void Awake()
    {
        if (m_back != null)
        {
            m_nomalSpriteName = m_back.spriteName;
        }
    }

    public void Click()
    {
        ClickState();
    }

    public void Release()
    {
        if (m_text != null)
        {
            m_text.color = m_normalColor;
        }
        if (m_back != null)
        {
            m_back.spriteName = m_nomalSpriteName;
            // MakePixelPerfect resizes the widget to match the restored sprite.
            m_back.MakePixelPerfect();
        }
    }

    public void ClickState()
    {
        // With no pressed sprite configured, only the label color changes.
        if (!string.IsNullOrEmpty(m_clickSpriteName) && m_back != null)
        {
            m_back.spriteName = m_clickSpriteName;
            m_back.MakePixelPerfect();
        }
        if (m_text != null)
        {
            m_text.color = m_clickColor;
        }
    }

    public void NormalState()
    {
        if (m_text != null)
        {
            m_text.color = m_normalColor;
        }
        if (m_back != null)
        {
            m_back.spriteName = m_nomalSpriteName;
            m_back.MakePixelPerfect();
        }
    }
}
