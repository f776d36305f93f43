/*
 * Controls the guild voice button, the guild and team voice-message buttons and a talking sprite
 * in the bottom UI. Awake subscribes to bottom-button, voice-room and voice-state events and hides
 * the guild voice button and sprite; Start attaches the object to the bottom anchor.
 * VoiceButtonState and OnGuildVoiceButton both switch on the voice interface's m_mainState: the
 * first sets the button's state and label, the second handles a click by posting a message,
 * requesting the host role, or confirming before cancelling it.
 */
using System;
using UnityEngine;
using GameSpace;
using ProtoNetWorkMessage;
public class VoiceQuickButtons : MonoBehaviour
{
    [SerializeField]
    private UIButton m_guildVoiceButton;
    [SerializeField]
    private UIButton m_guildVoiceMessageButton;
    [SerializeField]
    private UIButton m_teamVoiceMessageButton;
    [SerializeField]
    private UILabel m_guildVoiceButtonLable;
    [SerializeField]
    private UISprite m_talkingSpr;
    private bool m_bEnableVoiceButtons;
    private bool m_bOut;
    void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool, Action>(UIEventEnum.BottomBtns, EnableButtons);
        SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent<bool>(GameEventEnum.JoinVoiceRoom, ShowVoiceButton);
        SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent<bool>(GameEventEnum.LeaveVoiceRoom, CloseVoiceButton);
        // This event carries no arguments; the handler reads the current state from
        // VoiceChatInterface itself.
        SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.VoiceButtonStateChange, VoiceButtonState);

        m_guildVoiceButton.gameObject.SetActive(false);
        // The button starts interactive only when the player has a guild; VoiceButtonState later
        // overwrites this from the voice state.
        m_guildVoiceButton.SetState((SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild) ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild);
        m_talkingSpr.gameObject.SetActive(false);
        m_bEnableVoiceButtons = false;
    }
    void Start()
    {
        // Attaches this object to the bottom anchor of the persistent UI root.
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(gameObject, UIAnchorEnum.Bottom);
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<GameEventManager>.instance.RemoveEvent<bool>(GameEventEnum.JoinVoiceRoom, ShowVoiceButton);
        SingleInstance.SingleInstance<GameEventManager>.instance.RemoveEvent<bool>(GameEventEnum.LeaveVoiceRoom, CloseVoiceButton);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool, Action>(UIEventEnum.BottomBtns, EnableButtons);
        SingleInstance.SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.VoiceButtonStateChange, VoiceButtonState);
    }
    void EnableButtons(bool b,Action a)
    {

        b = true;
        m_guildVoiceButton.gameObject.SetActive(!b && m_bEnableVoiceButtons);
        m_guildVoiceMessageButton.gameObject.SetActive(!b);
        m_teamVoiceMessageButton.gameObject.SetActive(!b);

    }

    private void ShowVoiceButton(bool b)
    {
        b = false;
        if(b)
        {
            m_guildVoiceButton.gameObject.SetActive(b);
            m_teamVoiceMessageButton.gameObject.SetActive(!b);
            m_guildVoiceMessageButton.gameObject.SetActive(!b);
            m_bEnableVoiceButtons = b;
        }
    }

    private void CloseVoiceButton(bool b)
    {
        b = false;
        if (b)
        {
            m_guildVoiceButton.gameObject.SetActive(!b);
            m_teamVoiceMessageButton.gameObject.SetActive(b);
            m_guildVoiceMessageButton.gameObject.SetActive(b);

            m_bEnableVoiceButtons = !b;
        }
    }
    /// <summary>
    /// 公会语音小键盘消息点击
    /// </summary>
    public void VoiceButtonState()
    {
        // Cant, None and Wait disable the button while Can and Main enable it; the label uses text
        // 906510 for Main and None and 906511 for the rest, so the label does not follow the
        // enabled state.
        switch (SingleInstance.MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.m_mainState)
        {
            case VoiceChatInterface.VoiceButtonState.Cant:
                m_guildVoiceButton.SetState(UIButtonColor.State.Disabled, false);
                m_guildVoiceButton.enabled = false;
                m_guildVoiceButtonLable.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(906511);
                break;
            case VoiceChatInterface.VoiceButtonState.Can:
                m_guildVoiceButton.SetState(UIButtonColor.State.Normal, true);
                m_guildVoiceButton.enabled = true;
                m_guildVoiceButtonLable.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(906511);
                break;
            case VoiceChatInterface.VoiceButtonState.Main:
                m_guildVoiceButton.SetState(UIButtonColor.State.Normal, true);
                m_guildVoiceButton.enabled = true;
                m_guildVoiceButtonLable.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(906510);
                break;
            case VoiceChatInterface.VoiceButtonState.None:
                m_guildVoiceButton.SetState(UIButtonColor.State.Disabled, false);
                m_guildVoiceButton.enabled = false;
                m_guildVoiceButtonLable.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(906510);
                break;
            case VoiceChatInterface.VoiceButtonState.Wait:
                m_guildVoiceButton.SetState(UIButtonColor.State.Disabled, false);
                m_guildVoiceButton.enabled = false;
                m_guildVoiceButtonLable.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(906511);
                break;
        }
    }
    /// <summary>
    /// 公会语音小键盘UI点击回调   
    /// </summary>
    public void OnGuildVoiceButton()
    {
        // States other than Cant, Can and Main, such as None and Wait, ignore the click.
        switch (SingleInstance.MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.m_mainState)
        {
            case VoiceChatInterface.VoiceButtonState.Cant:
                // In Cant the click only posts a text message through the NewMessage UI event.
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(906509));
                break;
            case VoiceChatInterface.VoiceButtonState.Can:
          
                // In Can the request is sent without setting any fields, and nothing changes
                // locally here.
                c2gs_obtain_voice_host canmsg = new c2gs_obtain_voice_host();
                SingleInstance.SingleInstance<MapServer>.instance.Send(canmsg, GameCode.cmd_c2gs_obtain_voice_host);
                break;
            case VoiceChatInterface.VoiceButtonState.Main:

                // In Main a confirmation hint opens first; the cancel-host request is sent only
                // from the first option's callback, which also closes the hint.
                string b = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(906508);
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.SV, b, Helpers.Language(70001), delegate()
                {
                    c2gs_cancel_voice_host mainmsg = new c2gs_cancel_voice_host();
                    SingleInstance.SingleInstance<MapServer>.instance.Send(mainmsg, GameCode.cmd_c2gs_cancel_voice_host);
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);

                }, Helpers.Language(70002), delegate()
                {
                    // The second option only closes the hint and sends nothing.
                    SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                });
                break;
        }

    }
}
