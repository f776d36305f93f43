/*
 * One registration input field with a checkmark and a placeholder text. ChangeText caps the text
 * at m_maxLength and stores it for GetInfo. It shows the placeholder when the field is empty, then
 * calls the callback that UIRegisterControl set, which revalidates the form.
 */
using UnityEngine;

public class RegisterInputControl : MonoBehaviour {

    [SerializeField]
    private UISprite m_gou;
    [SerializeField]
    private UILabel m_text;
    [SerializeField]
    private int m_lang;
    [SerializeField]
    private int m_maxLength;
    [SerializeField]
    private Color m_empty;
    [SerializeField]
    private Color m_have;
    [SerializeField]
    private UIInput m_input;

    [SerializeField]
    private UILabel m_str;

    private string m_info;

    private System.Action m_changeCallback;

    private string m_emptyStr;

    private void Awake()
    {
        // The placeholder text comes from the language table by m_lang.
        m_emptyStr = LanguageManager.instance.GetValueById(m_lang);

        ChangeText();
        m_info = string.Empty;
    }



    public void OnEnable()
    {
        // Public so UIRegisterControl.Clear can empty the field without disabling it.
        m_input.value = string.Empty;
        m_text.text = string.Empty;
    }

    public void Submit()
    {
        ChangeText();
    }

    public void Change()
    {
        ChangeText();
    }

    public void Gou(bool b)
    {
        m_gou.gameObject.SetActive(b);
    }

    public string GetInfo()
    {
        return m_info;
    }

    public void SetCallback(System.Action a)
    {
        m_changeCallback = a;
    }

    void ChangeText()
    {
        string tempStr = m_text.text;

        if (tempStr.Length > 0)
        {
            // For example, m_maxLength 12 and 15 typed characters keep the first 12. They are
            // written back to both the label and the input so the two agree.
            if (tempStr.Length > m_maxLength)
            {
                tempStr = tempStr.Remove(m_maxLength);
                m_text.text = tempStr;
                m_input.value = m_text.text;
            }
            m_text.color = m_have;
            m_str.text = string.Empty;
        }
        else
        {
            m_str.text = m_emptyStr;
            m_str.color = m_empty;
        }

        m_info = tempStr;
        
        // No callback is set until UIRegisterControl calls SetCallback, and until then only the
        // field itself updates.
        if(null != m_changeCallback)
        {
            m_changeCallback();
        }
    }
}
