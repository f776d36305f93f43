/*
 * One checkbox row in the channel settings, bound to a single chat channel chosen in the
 * inspector. It labels itself with that channel's localized name and passes each user change to
 * its ChannelSetting, which owns the channel masks. ChannelSetting sets its state back through
 * SetToggle when it loads the masks.
 */
using UnityEngine;

public class ChannelToggle : MonoBehaviour
{
    [SerializeField]
    private UILabel m_text;
    [SerializeField]
    private CommonEnum.ChatChannel_Type m_channel;
    [SerializeField]
    private UIToggle m_toggle;
    [SerializeField]
    private ChannelSetting m_setting;

    public CommonEnum.ChatChannel_Type channel
    {
        get
        {
            return m_channel;
        }
    }

    private void Start()
    {
        // A channel value without a case here leaves the label text unchanged.
        switch (m_channel)
        {
            case CommonEnum.ChatChannel_Type.System:
                m_text.text = Helpers.Language(952061);
                break;
            case CommonEnum.ChatChannel_Type.World:
                m_text.text = Helpers.Language(952067);
                break;
            case CommonEnum.ChatChannel_Type.Faction:
                m_text.text = Helpers.Language(952060);
                break;
            case CommonEnum.ChatChannel_Type.Private:
                m_text.text = Helpers.Language(10006);
                break;
            case CommonEnum.ChatChannel_Type.Team:
                m_text.text = Helpers.Language(952059);
                break;
            case CommonEnum.ChatChannel_Type.Current:
                m_text.text = Helpers.Language(952058);
                break;
            case CommonEnum.ChatChannel_Type.Command:
                m_text.text = Helpers.Language(906510);
                break;
            case CommonEnum.ChatChannel_Type.Anchor:
                m_text.text = Helpers.Language(952402);
                break;
        }
    }

    public void ToggleSetting()
    {
        // Passes the toggle's current value, so this handler is meant to run after the value has
        // changed.
        m_setting.ToggleSetting(m_channel, m_toggle.value);
    }

    public void SetToggle(bool toggle)
    {
        m_toggle.Set(toggle);
    }
}
