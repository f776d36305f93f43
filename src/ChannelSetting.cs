/*
 * Edits two chat channel masks, "usual" and "voice", with toggles shown under two tabs. The enum
 * is used as bit flags. Opening the settings copies both masks from SMSManager into local fields
 * and sets each toggle from them. Each ChannelToggle reports its changes through ToggleSetting
 * into the mask of the active tab. Sure writes both masks back to SMSManager, and Cancel only
 * hides the panel, which drops the edits because the next open reloads them.
 */
using UnityEngine;
using UIWidgets;

public class ChannelSetting : MonoBehaviour
{
    private enum SettingTab
    {
        Usual,
        Voice
    }


    [SerializeField]
    private GameObject m_setting;
    [SerializeField]
    private GameObject m_usual;
    [SerializeField]
    private GameObject m_voice;
    [SerializeField]
    private UIButton m_usualButton;
    [SerializeField]
    private UIButton m_voiceButton;
    [SerializeField]
    private UILabel m_cancelText;
    [SerializeField]
    private UILabel m_sureText;
    [SerializeField]
    private SettingTab m_tab;
    [SerializeField]
    private ChannelToggle[] m_usualToggle;
    [SerializeField]
    private ChannelToggle[] m_voiceToggle;

    /// <summary>
    /// Working copies that reach SMSManager only when Sure is clicked.
    /// </summary>
    private CommonEnum.ChatChannel_Type m_usualChannel;
    private CommonEnum.ChatChannel_Type m_voiceChannel;


    private void Start()
    {
        // Passing true also finds toggles under inactive objects, which matters because one tab is
        // always hidden.
        m_usualToggle = m_usual.GetComponentsInChildren<ChannelToggle>(true);
        m_voiceToggle = m_voice.GetComponentsInChildren<ChannelToggle>(true);

        SelectTab(m_tab);
        // Hides the settings panel at startup; nothing is reset here.
        CancelOnClick();

        m_cancelText.text = Helpers.Language(70002);
        m_sureText.text = Helpers.Language(70001);
    }

    public void UsualOnClick()
    {
        SelectTab(SettingTab.Usual);
    }

    public void VoiceOnClick()
    {
        SelectTab(SettingTab.Voice);
    }

    private void SelectTab(SettingTab tab)
    {
        // First undoes the old tab (hides its content and enables its button), then shows the new
        // one with its button disabled so the active tab cannot be clicked again.
        switch (m_tab)
        {
            case SettingTab.Usual:
                m_usual.SetActive(false);
                m_usualButton.isEnabled = true;
                break;
            case SettingTab.Voice:
                m_voice.SetActive(false);
                m_voiceButton.isEnabled = true;
                break;
        }

        m_tab = tab;

        switch (m_tab)
        {
            case SettingTab.Usual:
                m_usual.SetActive(true);
                m_usualButton.isEnabled = false;
                break;
            case SettingTab.Voice:
                m_voice.SetActive(true);
                m_voiceButton.isEnabled = false;
                break;
        }
    }

    /// <summary>
    /// Changes only the mask of the tab currently shown.
    /// </summary>
    public void ToggleSetting(CommonEnum.ChatChannel_Type channel, bool toggle)
    {
        switch (m_tab)
        {
            case SettingTab.Usual:
                if (toggle)
                {
                    m_usualChannel |= channel;
                }
                else if ((m_usualChannel & channel) == channel)
                {
                    // Guarded by the check above, so subtracting clears exactly these bits:
                    // World|Team minus Team leaves World.
                    m_usualChannel -= channel;
                }
                break;

            case SettingTab.Voice:
                if (toggle)
                {
                    m_voiceChannel |= channel;
                }
                else if ((m_voiceChannel & channel) == channel)
                {
                    m_voiceChannel -= channel;
                }
                break;
        }
    }

    public void CancelOnClick()
    {
        m_setting.SetActive(false);
    }

    public void SureOnClick()
    {
        m_setting.SetActive(false);
        SMSManager.instance.usualChannel = m_usualChannel;
        SMSManager.instance.voiceChannel = m_voiceChannel;
    }

    public void SettingOnClick()
    {
        m_setting.SetActive(true);

        m_usualChannel = SMSManager.instance.usualChannel;
        for (int i = 0; i < m_usualToggle.Length; i++)
        {
            // A toggle is on only when every bit of its channel is present in the mask.
            m_usualToggle[i].SetToggle((m_usualChannel & m_usualToggle[i].channel) == m_usualToggle[i].channel);
        }

        m_voiceChannel = SMSManager.instance.voiceChannel;
        for (int i = 0; i < m_voiceToggle.Length; i++)
        {
            m_voiceToggle[i].SetToggle((m_voiceChannel & m_voiceToggle[i].channel) == m_voiceToggle[i].channel);
        }
    }
}
