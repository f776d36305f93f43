/*
 * Drives the rename panel: it fills in the localized labels, keeps the typed name free of spaces
 * and within six visible characters, and can generate a random name. Candidate names are checked
 * against every keyword in KeywordDefManager. Confirming closes the panel only when the input
 * contains none of these keywords; otherwise it shows a hint.
 */
using UnityEngine;
using UIWidgets;

public class ChangeName : MonoBehaviour
{
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_currentName;
    [SerializeField]
    private UILabel m_inputText;
    [SerializeField]
    private UIInput m_input;
    [SerializeField]
    private UILabel m_tips;
    [SerializeField]
    private UILabel m_cancel;
    [SerializeField]
    private UILabel m_sure;

	void Awake () 
    {
        m_title.text = Helpers.Language(902601);
        m_inputText.text = Helpers.Language(902603);
        m_tips.text = Helpers.Language(902604);
        m_cancel.text = Helpers.Language(70002);
        m_sure.text = Helpers.Language(70001);
	}

    void OnEnable()
    {
        // Runs on every enable, so the current name is refreshed each time the panel opens.
        m_currentName.text = string.Format(Helpers.Language(902602), Helpers.playerData.m_info.m_name);
    }

    public void NameChange()
    {
        // Spaces are removed before the length check: "ab cdefgh" becomes "abcdefgh".
        m_input.value = m_input.value.Replace(" ", string.Empty);
        // Drops the last character until at most 6 remain once NGUI symbol markup is stripped, so
        // "abcdefgh" ends as "abcdef". No trimming happens when the input has no character limit.
        while (m_input.characterLimit > 0 && NGUIText.StripSymbols(m_input.value).Length > 6)
        {
            m_input.value = m_input.value.Substring(0, m_input.value.Length - 1);
        }
    }

    public void RandomNameOnClick()
    {
        string[] firstNames = null;
        string[] lastNames = null;
        // The name pools are comma-separated localized strings, and a missing or empty string
        // skips that half of the name.
        var firstNameString = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20009);
        if (!string.IsNullOrEmpty(firstNameString))
        {
            firstNames = firstNameString.Split(',');
        }

        var lastNameString = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(20010);
        if (!string.IsNullOrEmpty(lastNameString))
        {
            lastNames = lastNameString.Split(',');
        }

        string name = "";
        // Builds a first-plus-last name and retries until the name contains no keyword.
        while (true)
        {
            System.Random ran = new System.Random();
            if (firstNames != null && firstNames.Length > 0)
            {
                name = firstNames[ran.Next(0, firstNames.Length)];
            }
            if (lastNames != null && lastNames.Length > 0)
            {
                name += lastNames[ran.Next(0, lastNames.Length)];
            }

            bool result = false;
            // A single matching keyword rejects the candidate, and the loop draws again.
            foreach (KeywordDef data in KeywordDefManager.instance.data.Values)
            {
                if (name.Contains(data.m_key))
                {
                    result = true;
                    break;
                }
            }
            if (!result)
            {
                break;
            }
        }
        m_input.value = name;
    }

    public void CancelOnClick()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIChangeName>(PanelShowStyle.Nomal);
    }

    public void SureOnClick()
    {
        // Any keyword in the input opens a hint whose button closes only the hint, so the rename
        // panel stays open for editing.
        foreach (KeywordDef data in KeywordDefManager.instance.data.Values)
        {
            if (m_input.value.Contains(data.m_key))
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.ConfirmOrClose, Helpers.Language(10110), Helpers.Language(70001), () => 
                { 
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                });
                return;
            }
        }

        // Reached only when no keyword matched.
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIChangeName>(PanelShowStyle.Nomal);
    }
}
