/*
 * A persistent singleton that connects guild voice chat to the YouMe voice API. Init starts the
 * API with the microphone muted. JoinRoom joins the conference named after the player's guild
 * league id, muted unless joining as main speaker, and LeaveRoom cancels host status before
 * leaving. Results arrive as strings in OnYouMeInitEvent and OnYouMeCallEvent. There the pending
 * transition in m_eState decides how m_eRoomState changes and whether JoinVoiceRoom or
 * LeaveVoiceRoom is raised with true or false. ChangeButtonVoiceState stores the button state and
 * raises VoiceButtonStateChange.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using SingleInstance;
using FriendModel;
using YouMe;
using GameSpace;
using UnityEngine.SceneManagement;
using GuildInfoModel;
using ProtoNetWorkMessage;
using MapInstanceInfo;
using UnityCommon;

public class VoiceChatInterface : MonoSingleInstanceDontDestroy<VoiceChatInterface>
{
    /// <summary>
    /// This is the button state stored in m_mainState. Main makes LeaveRoom send a cancel-host
    /// message before leaving.
    /// </summary>
    public enum VoiceButtonState
    {
        None,
        Main,
        Can,
        Cant,
        Wait,
    }
    /// <summary>
    /// The pending transition held in m_eState. OnYouMeCallEvent reads it to interpret connected
    /// and terminated events, and it handles only LeaveVoiceRoom, ListenerJoin and MainerJoin.
    /// </summary>
    enum VoiceChangeState
    {
        None,
        LeaveVoiceRoom,
        ListenerJoin,
        MainerJoin,
        ListenerChangeMainer,
        MainerChangeListener,
        ListenerChangeMainerSecond,
        MainerChangeListenerSecond,
    }
    /// <summary>
    /// The player's role in the voice room. None means not in a room, and in that state LeaveRoom
    /// returns false without acting.
    /// </summary>
    public enum VoiceRoomState
    {
        None,
        Mainer,
        Listener,
    }

    VoiceChangeState m_eState = VoiceChangeState.None;
    public VoiceRoomState m_eRoomState = VoiceRoomState.None;
    public VoiceButtonState m_mainState = VoiceButtonState.None;

    /// <summary>
    /// Init sets this from the direct result and OnYouMeInitEvent sets it from the init event, so
    /// whichever runs last decides the value.
    /// </summary>
    bool m_bInitSucc = false;
    /// <summary>
    /// JoinRoom sets this and LeaveRoom passes it to LeaveConference, so leaving always targets the
    /// last joined room id.
    /// </summary>
    string m_roomID = string.Empty;

    void Awake()
    {
             
    }

    void OnApplicationQuit()
    {
        // Destroy below does the same, so both paths end in DestroyThis.
        DestroyThis();
    }

    void Init()
    {
        YouMeErrorCode iRet = YouMeVoiceAPI.GetInstance().Init("YOUR_YOUME_APP_KEY", "YOUR_YOUME_APP_SECRET");
        // The microphone is muted right after Init, whatever code Init returned.
        YouMeVoiceAPI.GetInstance().SetMicrophoneMute(true);

        if (YouMeErrorCode.YOUME_SUCCESS == iRet)
        {
            m_bInitSucc = true;
            DebugHelper.Log(DebugTypeEnum.VOICE, "及时语音启动", true);
        }
        else
        {
            m_bInitSucc = false;
            // A missing recording permission gets its own log text, and every other failure code
            // is logged by name.
            if (iRet == YouMeErrorCode.YOUME_ERROR_REC_NO_PERMISSION)
            {
                DebugHelper.Log(DebugTypeEnum.VOICE, "及时语音启动失败，失败原因 = 没有录音设备的使用权限", true);
            }
            else
            {
                DebugHelper.Log(DebugTypeEnum.VOICE, "及时语音启动失败，失败原因 = " + iRet.ToString(), true);
            }
        }


    }

    void Destroy()
    {
        DestroyThis();
    }

    public void OnYouMeInitEvent(string strParam)
    {
        // The expected format is two integers joined by '_'. For example, "3_7" splits into 3 and
        // 7, which are cast to YouMeEvent and YouMeErrorCode. Any other part count is logged and
        // ignored, and a non-numeric part makes int.Parse throw.
        string[] strArray = strParam.Split('_');
        if (strArray == null || strArray.Length != 2)
        {
            DebugHelper.Log(DebugTypeEnum.VOICE, "OnYouMeInitEvent sections error", true);
            return; 
        }

        YouMeEvent eventType = (YouMeEvent)int.Parse(strArray[0]);
        YouMeErrorCode iErrorCode = (YouMeErrorCode)int.Parse(strArray[1]);

        switch (eventType)
        {
            case YouMeEvent.YOUME_INIT_OK:
                {
                    DebugHelper.Log(DebugTypeEnum.VOICE, "YouMe init over", true);
                    // After a successful init, the microphone-to-speaker bypass is turned off.
                    YouMeVoiceAPI.GetInstance().SetMicBypassToSpeaker(false);
                    m_bInitSucc = true;
                }
                break;
            case YouMeEvent.YOUME_INIT_NOK:
                {
                    DebugHelper.Log(DebugTypeEnum.VOICE, "YouMe init failed", true);
                    m_bInitSucc = false;
                }
                break;
        }
    }

    public void OnYouMeCallEvent(string strParam)
    {
        // This uses the same two-part format as OnYouMeInitEvent, but a malformed string is
        // dropped without a log.
        string[] strArray = strParam.Split('_');
        if (strArray == null || strArray.Length != 2)
        {
            return;
        }

        YouMeCallEvent eventType = (YouMeCallEvent)int.Parse(strArray[0]);
        YouMeErrorCode iErrorCode = (YouMeErrorCode)int.Parse(strArray[1]);

        DebugHelper.Log(DebugTypeEnum.VOICE, "YouMe OnYouMeCallEvent   eventType : " + eventType.ToString() + "   iErrorCode : " + iErrorCode, true);

        // On the failure path the room falls back to None and false is raised where a join or
        // leave was pending. The pending transition is cleared, and the method returns before the
        // success handling.
        if (iErrorCode != YouMeErrorCode.YOUME_SUCCESS)
        {
            DebugHelper.Log(DebugTypeEnum.VOICE, "voice error code:" + iErrorCode.ToString() + "   event type = " + eventType.ToString(), true);
            switch (eventType)
            {
                case YouMeCallEvent.YOUME_CALL_CONNECTED:
                    {
                        // A failed join of either kind reports false. Any other pending state is
                        // only cleared.
                        switch (m_eState)
                        {
                            case VoiceChangeState.ListenerJoin:
                                m_eRoomState = VoiceRoomState.None;
                                GameEventManager.instance.OnEvent<bool>(GameEventEnum.JoinVoiceRoom, false);

                                break;
                            case VoiceChangeState.MainerJoin:
                                m_eRoomState = VoiceRoomState.None;
                                GameEventManager.instance.OnEvent<bool>(GameEventEnum.JoinVoiceRoom, false);
                                break;
                        }

                        m_eState = VoiceChangeState.None;
                    }
                    break;
                case YouMeCallEvent.YOUME_CALL_TERMINATED:
                    {
                        switch (m_eState)
                        {
                            // After a failed leave the room state is still set to None, so the
                            // game treats the player as out of the room.
                            case VoiceChangeState.LeaveVoiceRoom:
                                {
                                    m_eRoomState = VoiceRoomState.None;
                                    GameEventManager.instance.OnEvent<bool>(GameEventEnum.LeaveVoiceRoom, false);
                                    break;
                                }
                        }

                        m_eState = VoiceChangeState.None;
                    }
                    break;

                default:
                    {
                        DebugHelper.Log(DebugTypeEnum.VOICE, "other youme eventType :" + eventType.ToString(), true);
                    }
                    break;
            }

            return;
        }

        switch (eventType)
        {
            case YouMeCallEvent.YOUME_CALL_CONNECTED:
                {
                    switch (m_eState)
                    {
                        // A successful listener join raises JoinVoiceRoom and
                        // VoiceButtonStateChange, then asks the map server for the current host
                        // state.
                        case VoiceChangeState.ListenerJoin:
                            {
                                m_eRoomState = VoiceRoomState.Listener;

                                GameEventManager.instance.OnEvent<bool>(GameEventEnum.JoinVoiceRoom, true);
                                GameEventManager.instance.OnEvent(GameEventEnum.VoiceButtonStateChange);

                                c2gs_get_voice_host_state msg = new c2gs_get_voice_host_state();
                                MapServer.instance.Send(msg, GameCode.cmd_c2gs_get_voice_host_state);


                                DebugHelper.Log(DebugTypeEnum.VOICE, "加入房间成功 ：" + eventType.ToString(), true);
                            }
                            break;
                        case VoiceChangeState.MainerJoin:
                            {

                                // A main-speaker join only sets Mainer and raises JoinVoiceRoom.
                                m_eRoomState = VoiceRoomState.Mainer;

                                GameEventManager.instance.OnEvent<bool>(GameEventEnum.JoinVoiceRoom, true);
                            }
                            break;
                    }

                    // The transition is cleared after any connected event, so a repeated event
                    // finds None and changes nothing.
                    m_eState = VoiceChangeState.None;
                }
                break;
            case YouMeCallEvent.YOUME_CALL_TERMINATED:
                {
                    switch(m_eState)
                    {
                        case VoiceChangeState.LeaveVoiceRoom:
                            {
                                // The leave is reported only when the player held a role. With
                                // room state None, m_eState stays LeaveVoiceRoom.
                                switch (m_eRoomState)
                                {
                                    case VoiceRoomState.Mainer:
                                    case VoiceRoomState.Listener:
                                        m_eRoomState = VoiceRoomState.None;

                                        GameEventManager.instance.OnEvent<bool>(GameEventEnum.LeaveVoiceRoom, true);

                                        m_eState = VoiceChangeState.None;

                                        DebugHelper.Log(DebugTypeEnum.VOICE, "离开房间成功 ：" + eventType.ToString(), true);
                                        break;
                                }
                            }
                            break;
                    }

                    DebugHelper.Log(DebugTypeEnum.VOICE, "level room", true);
                }
                break;
            default:
                {
                    DebugHelper.Log(DebugTypeEnum.VOICE, "other youme eventType :" + eventType.ToString(), true);
                }
                break;
        }
    }

    void OnCommonStatusEvent(string strParam)
    {
        // Exactly three comma-separated fields are required, such as "5,abc,2". The first and
        // third must be integers, or int.Parse throws.
        string[] strArray = strParam.Split(',');
        if (strArray == null || strArray.Length != 3)
        {
            return;
        }

        COMMON_STATUS_EVENT_TYPE statusType = (COMMON_STATUS_EVENT_TYPE)int.Parse(strArray[0]);
        string strChangeValue = strArray[1];
        int statusParam = int.Parse(strArray[2]);
    }

    public void LeaveVoiceRoom()
    {
    }

    public void JoinRoomByListener()
    {
    }

    public void JoinRoomByMainer()
    {
    }

    public void ChangeButtonVoiceState(VoiceButtonState state)
    {
        // The state is stored before the event fires, so handlers read the new m_mainState.
        m_mainState = state;

        GameEventManager.instance.OnEvent(GameEventEnum.VoiceButtonStateChange);
    }

    bool JoinRoom(bool main)
    {
        // Without a guild there is no room, so a localized message is shown and false is returned.
        if(SingleInstance<GuildInfo>.instance.m_haveGuild)
        {
            // The conference id is the guild's league id as text, and the user id comes from
            // IMInterface, so both singletons must be ready.
            m_roomID = SingleInstance<GuildInfo>.instance.m_leagueId.ToString();

            YouMeErrorCode ret = YouMeVoiceAPI.GetInstance().JoinConference(MonoSingleInstanceDontDestroy<IMInterface>.instance.m_userID.ToString(), m_roomID, false, true, true, false);
            // A listener joins muted and a main speaker unmuted. The mute is applied even when
            // JoinConference fails.
            YouMeVoiceAPI.GetInstance().SetMicrophoneMute(!main);

            // True here means only that JoinConference accepted the request. m_eRoomState changes
            // later, in OnYouMeCallEvent.
            if (ret == YouMeErrorCode.YOUME_SUCCESS)
            {
                DebugHelper.Log(DebugTypeEnum.VOICE, "即时语音加入房间成功", true);
                return true;
            }
            else
            {
                DebugHelper.Log(DebugTypeEnum.VOICE, "即时语音加入房间失败 ， 失败原因 :" + ret.ToString(), true);
                return false;
            }
        }
        else
        {
            UIEventManager.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(906514));
            return false;
        }
    }

    bool LeaveRoom()
    {
        if (m_eRoomState != VoiceRoomState.None)
        {
            // A main speaker gives up host status on the map server before leaving the conference.
            if (m_mainState == VoiceButtonState.Main)
            {
                c2gs_cancel_voice_host cancelHostMsg = new c2gs_cancel_voice_host();
                MapServer.instance.Send(cancelHostMsg, GameCode.cmd_c2gs_cancel_voice_host);
            }
            YouMeErrorCode ret = YouMeVoiceAPI.GetInstance().LeaveConference(m_roomID);

            // True means only that the leave request was accepted. The room state is reset when
            // the terminated event arrives.
            if (ret == YouMeErrorCode.YOUME_SUCCESS)
            {
                DebugHelper.Log(DebugTypeEnum.VOICE, "即时语音离开房间成功", true);
                return true;
            }
            else
            {
                DebugHelper.Log(DebugTypeEnum.VOICE, "即时语音离开房间失败 ， 失败原因 :" + ret.ToString(), true);
                return false;
            }
        }
        else
        {
            return false;
        }
    }
}
