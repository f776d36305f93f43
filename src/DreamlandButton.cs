/*
 * Drives one list entry tied to a DreamlandDef. Init stores the definition, shows its localized
 * name and applies the normal look. Normal and Disabled switch the button's clickability,
 * background sprite and label colours between two preset colour sets. A click is forwarded as a
 * DreamlandOnClick UI event that carries this button, so a listener decides what the click
 * selects.
 */
using UnityEngine;

public class DreamlandButton : MonoBehaviour
{
    [SerializeField]
    SpriteArray m_spriteArray;

    [SerializeField]
    UIButton m_button;

    [SerializeField]
    UILabel m_label;

    [SerializeField]
    GameObject m_reminder;

    [SerializeField]
    Color m_normalOutlineColor;
    [SerializeField]
    Color m_normalTopColor;
    [SerializeField]
    Color m_normalBottomColor;
    [SerializeField]
    Color m_disabledOutlineColor;
    [SerializeField]
    Color m_disabledTopColor;
    [SerializeField]
    Color m_disabledBottomColor;

    DreamlandDef m_data;

    public DreamlandDef data
    {
        get { return m_data; }
    }

    public void Init(DreamlandDef data)
    {
        m_data = data;
        // With null data the label and look keep their previous values, but the object is still
        // activated below.
        if (m_data != null)
        {
            m_label.text = Helpers.Language(m_data.m_name);
            Normal();
        }

        gameObject.SetActive(true);
    }

    public void UnInit()
    {
        gameObject.SetActive(false);
    }

    public void Normal()
    {
        m_button.enabled = true;
        // When no tween target is assigned, the sprite swap is skipped and only the label colours
        // change.
        if (m_button.tweenTarget != null)
        {
            m_button.tweenTarget.GetComponent<UISprite>().spriteName = m_spriteArray[UIDailyActivitySprite.ListButtonNormal];
        }
        m_label.effectColor = m_normalOutlineColor;
        m_label.gradientTop = m_normalTopColor;
        m_label.gradientBottom = m_normalBottomColor;
    }

    public void Disabled()
    {
        m_button.enabled = false;
        if (m_button.tweenTarget != null)
        {
            m_button.tweenTarget.GetComponent<UISprite>().spriteName = m_spriteArray[UIDailyActivitySprite.ListButtonDisabled];
        }
        m_label.effectColor = m_disabledOutlineColor;
        m_label.gradientTop = m_disabledTopColor;
        m_label.gradientBottom = m_disabledBottomColor;
    }

    public void ButtonOnClick()
    {
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.DreamlandOnClick, this);
    }
}
