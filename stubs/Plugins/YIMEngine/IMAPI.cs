// Stand-in for the YouMe IM SDK (namespace YIMEngine), as IMInterface.cs calls it.
// There is no IM service and no network here. Init and the local settings succeed. Login is taken and
// its answer to the login listener is a network error, so the SDK is never logged in: joining or leaving
// a chat room, logging out and recording or cancelling a voice message answer "not logged in", and no
// message, room or download event is ever sent. ConvertAMRToWav answers that it cannot convert (there is
// no AMR decoder).

using System.Collections.Generic;

namespace YIMEngine
{
    public enum ErrorCode
    {
        YOUME_SUCCESS = 0,
        YOUME_ERROR_NOT_LOGIN = 1,
        YOUME_ERROR_NETWORK_ERROR = 2,
        YOUME_ERROR_NOT_SUPPORTED = 3,
    }

    /// <summary>
    /// A message as the SDK hands it to MessageListen.OnRecvMessage; the stand-in never sends one.
    /// </summary>
    public class MessageInfoBase
    {
    }

    /// <summary>
    /// One entry of a history query answer; the stand-in never sends one.
    /// </summary>
    public class HistoryMsg
    {
    }

    public interface LoginListen
    {
        void OnLogin(ErrorCode errorcode, string strYouMeID);
        void OnLogout();
    }

    public interface ChatRoomListen
    {
        void OnJoinRoom(ErrorCode errorcode, string strChatRoomID);
        void OnLeaveRoom(ErrorCode errorcode, string strChatRoomID);
    }

    public interface MessageListen
    {
        void OnSendMessageStatus(ulong iRequestID, ErrorCode errorcode);
        void OnRecvMessage(MessageInfoBase message);
        void OnSendAudioMessageStatus(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration);
        void OnQueryHistoryMessage(ErrorCode errorcode, string targetID, int remain, List<HistoryMsg> messageList);
        void OnStopAudioSpeechStatus(ErrorCode errorcode, ulong iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText);
        void OnRecvNewMessage(int iCount);
    }

    public interface DownloadListen
    {
        void OnDownload(ulong iRequestID, ErrorCode errorcode, string strSavePath);
    }

    public class IMAPI
    {
        private static IMAPI s_instance;

        private LoginListen m_loginListen;
        private MessageListen m_messageListen;
        private ChatRoomListen m_chatRoomListen;
        private DownloadListen m_downloadListen;
        private string m_audioCachePath = string.Empty;

        public static IMAPI Instance()
        {
            if (s_instance == null)
            {
                s_instance = new IMAPI();
            }
            return s_instance;
        }

        public void SetLoginListen(LoginListen listen)
        {
            m_loginListen = listen;
        }

        public void SetMessageListen(MessageListen listen)
        {
            m_messageListen = listen;
        }

        public void SetChatRoomListen(ChatRoomListen listen)
        {
            m_chatRoomListen = listen;
        }

        public void SetDownloadListen(DownloadListen listen)
        {
            m_downloadListen = listen;
        }

        public ErrorCode Init(string appKey, string appSecret)
        {
            return ErrorCode.YOUME_SUCCESS;
        }

        public ErrorCode UnInit()
        {
            return ErrorCode.YOUME_SUCCESS;
        }

        /// <summary>
        /// The request is taken; the login listener then hears that the service could not be reached.
        /// </summary>
        public ErrorCode Login(string userID, string password, string token)
        {
            if (m_loginListen != null)
            {
                m_loginListen.OnLogin(ErrorCode.YOUME_ERROR_NETWORK_ERROR, userID);
            }
            return ErrorCode.YOUME_SUCCESS;
        }

        public ErrorCode Logout()
        {
            return ErrorCode.YOUME_ERROR_NOT_LOGIN;
        }

        public ErrorCode JoinChatRoom(string roomID)
        {
            return ErrorCode.YOUME_ERROR_NOT_LOGIN;
        }

        public ErrorCode LeaveChatRoom(string roomID)
        {
            return ErrorCode.YOUME_ERROR_NOT_LOGIN;
        }

        public ErrorCode StartAudioSpeech(ref ulong requestID, bool translate)
        {
            return ErrorCode.YOUME_ERROR_NOT_LOGIN;
        }

        public ErrorCode StopAudioSpeech()
        {
            return ErrorCode.YOUME_ERROR_NOT_LOGIN;
        }

        public ErrorCode CancleAudioMessage()
        {
            return ErrorCode.YOUME_ERROR_NOT_LOGIN;
        }

        public ErrorCode ConvertAMRToWav(string amrPath, string wavPath)
        {
            return ErrorCode.YOUME_ERROR_NOT_SUPPORTED;
        }

        public void SetAudioCachePath(string path)
        {
            m_audioCachePath = path;
        }
    }
}
