// Stand-in for the YouMe real-time voice SDK (namespace YouMe), as VoiceChatInterface.cs calls it.
// There is no voice service and no network here: Init answers with a network error, so the SDK never
// becomes ready, joining or leaving a conference answers that the SDK is not in a state to do it, and no
// event is ever sent back. Microphone and speaker settings are kept and do nothing.

namespace YouMe
{
    public enum YouMeErrorCode
    {
        YOUME_SUCCESS = 0,
        YOUME_ERROR_WRONG_STATE = -2,
        YOUME_ERROR_NETWORK_ERROR = -3,
        YOUME_ERROR_REC_NO_PERMISSION = -4,
    }

    public enum YouMeEvent
    {
        YOUME_INIT_OK = 0,
        YOUME_INIT_NOK = 1,
    }

    public enum YouMeCallEvent
    {
        YOUME_CALL_CONNECTED = 0,
        YOUME_CALL_TERMINATED = 1,
    }

    /// <summary>
    /// Status kinds of the SDK's common status event; the stand-in sends no status event.
    /// </summary>
    public enum COMMON_STATUS_EVENT_TYPE
    {
    }

    public class YouMeVoiceAPI
    {
        private static YouMeVoiceAPI s_instance;

        private bool m_microphoneMute;
        private bool m_micBypassToSpeaker;

        public static YouMeVoiceAPI GetInstance()
        {
            if (s_instance == null)
            {
                s_instance = new YouMeVoiceAPI();
            }
            return s_instance;
        }

        public YouMeErrorCode Init(string appKey, string appSecret)
        {
            return YouMeErrorCode.YOUME_ERROR_NETWORK_ERROR;
        }

        public YouMeErrorCode JoinConference(string userID, string roomID, bool needUserList, bool micOn, bool speakerOn, bool autoSendStatus)
        {
            return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
        }

        public YouMeErrorCode LeaveConference(string roomID)
        {
            return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
        }

        public void SetMicrophoneMute(bool mute)
        {
            m_microphoneMute = mute;
        }

        public void SetMicBypassToSpeaker(bool bypass)
        {
            m_micBypassToSpeaker = bypass;
        }
    }
}
