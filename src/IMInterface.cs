/*
 * Wraps the YIM IM SDK for voice chat. Awake registers the object as the SDK's login, message,
 * chat-room and download listener, initializes the SDK and prepares the local voice folder. A
 * recording runs StartRecord then StopRecord, and the SDK's OnStopAudioSpeechStatus report
 * delivers the result to the callback stored under its request ID and caches the clip in m_dic.
 * PlayVoice plays a cached clip or, given a URL, builds a DownloadWork for its AMR file and tracks
 * it in m_downingDic until Success converts the file to WAV and plays it. Login state and joined
 * rooms are tracked locally, and OnLogin joins the chosen server's room.
 */
using System.IO;
using UnityEngine;
using UnityCommon.DebugTools;
using YIMEngine;
using SingleInstance;
using System.Collections.Generic;
using System;
using GameSpace;
using UnityCommon;

public class IMInterface : MonoSingleInstanceDontDestroy<IMInterface>, ChatRoomListen, DownloadListen, LoginListen, MessageListen
{
    //是否正在录音
    private bool m_bRecording;

    //计时器,设置录音时长
    private TimeCounter m_timeCounter;

    //初始化成功否
    private bool m_initSus;

    //登录成功否
    private bool m_login;

    //IM下载语音消息完成后的回调
    private Action<bool, IMVoiceSendInfo> m_imDownloadCallBack;

    //已经播过或者下载过的语音消息
    private Dictionary<ulong, IMVoiceSendInfo> m_dic = new Dictionary<ulong, IMVoiceSendInfo>();

    //正在下载的语音消息
    private Dictionary<string, IMVoiceSendInfo> m_downingDic = new Dictionary<string, IMVoiceSendInfo>();

    //等待发送中的语音消息
    private Dictionary<ulong, Action<bool, IMVoiceSendInfo>> m_requestDic = new Dictionary<ulong, Action<bool, IMVoiceSendInfo>>();

    /// <summary>
    /// Holds rooms whose join call returned success; JoinRoom refuses IDs already here, and
    /// LeaveAllRoom empties the list.
    /// </summary>
    private List<string> m_roomIDs = new List<string>();

    /// <summary>
    /// Request ID of the recording in progress, kept so CancelRecord can drop its pending callback.
    /// </summary>
    private ulong m_recourdID = 0;

    private IMAPI m_imAPI;

    /// <summary>
    /// LoginSuccess converts this number to the account string passed to Login.
    /// </summary>
    public long m_userID;

    /// <summary>
    /// The {0} slot takes a request ID: ID 7 gives Voice/7.wav here and Voice/7.amr in the next
    /// path.
    /// </summary>
    private readonly string m_savePath = Application.persistentDataPath + "/Voice/{0}.wav";

    private readonly string m_saveAmrPath = Application.persistentDataPath + "/Voice/{0}.amr";

    private readonly string m_saveFoldPath = Application.persistentDataPath + "/Voice";

    //保存条数最大限制
    private readonly int m_maxLength = 60;

    private void Awake()
    {
        // Any exception thrown while setting up the SDK leaves m_initSus false, which makes
        // StartRecord, StopRecord and CancelRecord return false.
        try
        {
            m_imAPI = IMAPI.Instance();

            m_imAPI.SetLoginListen(this);//设置登录监听

            m_imAPI.SetMessageListen(this);//设置消息监听

            m_imAPI.SetChatRoomListen(this);//设置聊天室监听

            m_imAPI.SetDownloadListen(this);


            ErrorCode errorcode = m_imAPI.Init("YOUR_APP_KEY", "YOUR_APP_SECRET");
            if (ErrorCode.YOUME_SUCCESS == errorcode)
            {
                DebugHelper.Log(DebugTypeEnum.Sound, "Init: success: ");
            }
            else
            {
                DebugHelper.Log(DebugTypeEnum.Sound, "Init: errorcode: " + errorcode);

                m_initSus = false;

                // Returning here keeps the empty collections created with the fields, so later
                // methods find no cached data.
                return;
            }
        }
        catch (System.Exception)
        {
            m_initSus = false;

            return;
        }

       

        // Reached only when Init succeeded, so m_initSus is true only then.
        m_dic = new Dictionary<ulong, IMVoiceSendInfo>();

        m_downingDic = new Dictionary<string, IMVoiceSendInfo>();

        m_requestDic = new Dictionary<ulong, Action<bool, IMVoiceSendInfo>>();

        m_roomIDs = new List<string>();

        m_initSus = true;

        // Each start either creates the voice folder or deletes every file directly in it, so
        // clips saved in an earlier run do not survive a restart; subfolders are left alone.
        if (!Directory.Exists(m_saveFoldPath))
        {
            Directory.CreateDirectory(m_saveFoldPath);
        }
        else
        {
            string[] path = Directory.GetFiles(m_saveFoldPath);

            for (int i = 0; i < path.Length; i++)
            {
                File.Delete(path[i]);
            }
        }
    }

    private void OnApplicationQuit()
    {
        // Shuts the SDK down on quit, then lets the singleton destroy itself.
        m_imAPI.UnInit();

        DestroyThis();
    }

    /// <summary>
    /// Logs in again from scratch. An existing session is logged out first because Login refuses
    /// while m_login is true. Every tracked room is then left, and the SDK's audio cache is pointed
    /// at the voice folder. OnLogin, not this method, joins the server room.
    /// </summary>
    public void LoginSuccess()
    {
        try
        {
            if (m_login)
            {
                LoginOut();
            }

            Login(m_userID.ToString(), "123456");

            LeaveAllRoom();

            m_imAPI.SetAudioCachePath(m_saveFoldPath);
        }
        catch (Exception)
        {
            // A failure here disables recording for the rest of the session, because only Awake
            // sets m_initSus to true.
            m_initSus = false;
        }
    }

    public void SetDownloadCallBack(Action<bool,IMVoiceSendInfo> callback)
    {
        m_imDownloadCallBack = callback;
    }

    //加入房间
    public bool JoinRoom(string roomID)
    {
        // A room already joined returns false without calling the SDK, the same result as a failed
        // join.
        if (m_roomIDs.Contains(roomID))
        {
            return false;
        }

        ErrorCode errorcode = m_imAPI.JoinChatRoom(roomID);

        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
            // The room is tracked as soon as the call returns success; OnJoinRoom only logs the
            // SDK's later report.
            m_roomIDs.Add(roomID);

            DebugHelper.Log(DebugTypeEnum.Sound, "成功加入房间" + roomID);
            
            return true;
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Sound, roomID+"加入房间失败"+ errorcode);

            return false;
        }
    }

    //离开房间
    public bool LeaveRoom(string roomID)
    {
        if (m_roomIDs.Contains(roomID))
        {
            // Rooms not in the list return false without calling the SDK; if leaving fails, the
            // room stays tracked.
            ErrorCode errorcode = m_imAPI.LeaveChatRoom(roomID);

            if (errorcode == ErrorCode.YOUME_SUCCESS)
            {
                m_roomIDs.Remove(roomID);

                return true;
            }
            else
            {
                return false;
            }
        }

        return false;
    }

    public void LeaveAllRoom()
    {
        // Leave results are ignored and the list is cleared anyway, so a failed leave is
        // forgotten.
        foreach (string id in m_roomIDs)
        {
            ErrorCode errorcode = m_imAPI.LeaveChatRoom(id);
        }

        m_roomIDs.Clear();
    }

    #region 发送LLAudio
    //开始录音
    public bool StartRecord(Action<bool, IMVoiceSendInfo> callback, ref ulong id)
    {
        // Recording needs a successful Init and no recording already running.
        if (!m_initSus)
        {
            return false;
        }

        if (m_bRecording)
        {
            return false;
        }

        ulong requestID = 0;

        ErrorCode errorcode = m_imAPI.StartAudioSpeech(ref requestID, false);//开始语音录音

        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
            // The callback waits here, keyed by request ID, until OnStopAudioSpeechStatus reports
            // the upload; Dictionary.Add throws if the SDK returns an ID that is still pending.
            m_requestDic.Add(requestID, callback);

            m_recourdID = requestID;

            // The caller receives the request ID through ref, or 0 when starting failed.
            id = requestID;

            m_bRecording = true;

            m_timeCounter = new TimeCounter();

            DebugHelper.Log(DebugTypeEnum.Sound, "开始录音 成功");

            return true;
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "开始录音 失败 error code " + errorcode);

            m_recourdID = 0;

            id = 0;

            m_bRecording = false;

            m_timeCounter = null;

            return false;
        }
    }
    
    //结束录音
    public bool StopRecord()
    {
        if (!m_initSus)
        {
            return false;
        }

        if (!m_bRecording)
        {
            return false;
        }

        // The recording flag is cleared whatever the SDK returns, and the callback stays in
        // m_requestDic for OnStopAudioSpeechStatus to answer.
        ErrorCode errocode = m_imAPI.StopAudioSpeech();//结束录音并把语音发送到服务器
        
        m_bRecording = false;

        m_timeCounter = null;

        if (errocode == ErrorCode.YOUME_SUCCESS)
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "结束录音 成功");

            return true;
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "结束录音 失败 error code " + errocode);

            return false;
        }
    }
      
    //取消录音
    public bool CancelRecord()
    {
        if (!m_initSus || !m_bRecording)
        {
            return false;
        }

        ErrorCode errocode = m_imAPI.CancleAudioMessage();

        m_bRecording = false;

        m_timeCounter = null;

        // Removing the pending callback means a cancelled recording never reports back, even if
        // the SDK later sends a status for it.
        m_requestDic.Remove(m_recourdID);

        if (errocode == ErrorCode.YOUME_SUCCESS)
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "取消录音 成功");

            return true;
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "取消录音 失败 error code " + errocode);

            return false;
        }
    }

    #endregion

    #region 下载语音文件

    //播放录音
    public void PlayVoice(ulong id, string url = "")
    {
        // Any cached entry is played directly, including one whose download has not finished yet
        // and so still has bHaveFile false.
        if (m_dic.ContainsKey(id))
        {
            m_dic[id].Play();
        }
        else
        {
            string voicePath = string.Format(m_savePath, id);

            string amrPath = string.Format(m_saveAmrPath, id);

            DebugHelper.Log(DebugTypeEnum.Sound, voicePath);

            // Without a URL, an uncached ID is only logged and nothing is fetched.
            if (url == string.Empty)
            {
                return;
            }

            DebugHelper.Log(DebugTypeEnum.Sound, "url.Length" + url.Length);

            if (!m_dic.ContainsKey(id))
            {
                // Success and Error receive only the URL, so the new entry is stored under its URL
                // in m_downingDic as well as under its ID in m_dic.
                DownloadWork work = new DownloadWork(url, amrPath, Success, Error);

                IMVoiceSendInfo voi = new IMVoiceSendInfo();

                voi.iRequestID = id;

                voi.strAudioSavePath = voicePath;

                voi.strAmrSavePath = amrPath;

                voi.strAudioDownloadPath = url;

                voi.bHaveFile = false;

                m_dic.Add(id, voi);

                // Adding a second ID with a URL that is still downloading makes Dictionary.Add
                // throw.
                m_downingDic.Add(url, voi);
            }
            else
            {
                DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息ID重复");
            }
        }
    }

    //下载语音
    public void OnDownload(ulong iRequestID, ErrorCode errorcode, string strSavePath)
    {
        DebugHelper.Log(DebugTypeEnum.Sound, "IM OnDownload ");

        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
            IMVoiceSendInfo voi = new IMVoiceSendInfo();

            voi.iRequestID = iRequestID;

            voi.strAudioSavePath = strSavePath;

            if (!m_dic.ContainsKey(iRequestID))
            {
                m_dic.Add(iRequestID, voi);
            }
            else
            {
                m_dic[iRequestID] = voi;
            }
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "IM download error " + errorcode);
        }
    }

    #endregion

    #region 登录消息

    //登录
    public void OnLogin(ErrorCode errorcode, string strYouMeID)
    {
        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "IM登录成功");

            m_login = true;

            // After each successful login the unit joins the room named by the chosen server's ID;
            // going through JoinRoom means a room already joined is not joined twice.
            JoinRoom(ServerDataManager.instance.choiceServer.id.ToString());

        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "IM登录失败");

            m_login = false;
        }
    }

    //登出
    public void OnLogout()
    {
        if (m_imAPI != null)
        {
            // Calls Logout on the SDK and clears m_login; while the game is in the Game_Play
            // state, it then runs LoginSuccess to log straight back in.
            m_imAPI.Logout();
        }

        m_login = false;
        
        GameState gameState = GameStateMachine.instance.GetState();

        if (gameState.KindOf(GameStateEnum.Game_Play))
        {
            LoginSuccess();
        }
    }

    //加入聊天室
    public void OnJoinRoom(ErrorCode errorcode, string strChatRoomID)
    {
        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "加入房间成功");
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "加入房间失败");
        }

    }

    //离开聊天室
    public void OnLeaveRoom(ErrorCode errorcode, string strChatRoomID)
    {
        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "离开房间成功");
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.Sound, "离开房间失败");
        }
    }

    #endregion

    #region 语音发送状态消息
    public void OnSendMessageStatus(ulong iRequestID, ErrorCode errorcode)
    {
        DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息OnSendMessageStatus");

        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
        }
    }

    public void OnRecvMessage(MessageInfoBase message)
    {
        DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息OnRecvMessage");
    }

    /// <summary>
    /// Broadcasts VoiceMessageSend with the success flag, request ID, duration and audio path, then
    /// on success caches the clip if its ID is new. Unlike OnStopAudioSpeechStatus, it neither
    /// answers a pending callback nor calls CheckLength.
    /// </summary>
    public void OnSendAudioMessageStatus(ulong iRequestID, ErrorCode errorcode, string strText, string strAudioPath, int iDuration)
    {
        DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音");

        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {

            GameEventManager.instance.OnEvent<bool, ulong, int, string>(GameEventEnum.VoiceMessageSend, true, iRequestID, iDuration, strAudioPath);

            if (!m_dic.ContainsKey(iRequestID))
            {
                IMVoiceSendInfo voi = new IMVoiceSendInfo();

                voi.iRequestID = iRequestID;

                voi.strText = strText;

                voi.strAudioSavePath = strAudioPath;

                voi.iDuration = iDuration;

                voi.bHaveFile = true;

                m_dic.Add(iRequestID, voi);

                DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息发送成功，ID" + iRequestID + " strText:" + strText + " strAudioPath:" + strAudioPath);
            }
            else
            {
                DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息ID重复");
            }
        }
        else
        {
            GameEventManager.instance.OnEvent<bool, ulong, int, string>(GameEventEnum.VoiceMessageSend, false, iRequestID, iDuration, strAudioPath);
            DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息发送失败");
        }
    }

    public void OnQueryHistoryMessage(ErrorCode errorcode, string targetID, int remain, List<HistoryMsg> messageList)
    {
        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
            
        }
    }

    /// <summary>
    /// Answers a recording started by StartRecord: on success the clip is cached, its pending
    /// callback gets true, and CheckLength trims the cache.
    /// </summary>
    public void OnStopAudioSpeechStatus(ErrorCode errorcode, ulong iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText)
    {
        DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息OnStopAudioSpeechStatus");

        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
            // A duplicate ID skips the callback too, so its entry stays in m_requestDic.
            if (!m_dic.ContainsKey(iRequestID))
            {
                IMVoiceSendInfo voi = new IMVoiceSendInfo();

                voi.iRequestID = iRequestID;

                voi.strText = strText;

                voi.strAudioSavePath = strLocalPath;

                voi.strAudioDownloadPath = strDownloadURL;

                voi.iDuration = iDuration;

                voi.bHaveFile = true;

                m_dic.Add(iRequestID, voi);

                if (m_requestDic.ContainsKey(iRequestID))
                {
                    m_requestDic[iRequestID](true, voi);

                    m_requestDic.Remove(iRequestID);
                }

                CheckLength();

                DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息发送成功，ID" + iRequestID +" strDownloadURL:"+ strDownloadURL+ " strLocalPath:"+ strLocalPath);
            }
            else
            {
                DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息ID重复");
            }
        }
        else
        {
            // On failure the clip is not cached, and the callback gets false with whatever
            // paths the SDK reported.
            IMVoiceSendInfo voi = new IMVoiceSendInfo();

            voi.iRequestID = iRequestID;

            voi.strText = strText;

            voi.strAudioSavePath = strLocalPath;

            voi.strAudioDownloadPath = strDownloadURL;

            voi.iDuration = iDuration;

            voi.bHaveFile = true;

            if (m_requestDic.ContainsKey(iRequestID))
            {
                m_requestDic[iRequestID](false, voi);

                m_requestDic.Remove(iRequestID);
            }

            DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息发送失败");
        }
    }

    public void OnRecvNewMessage(int iCount)
    {
        DebugHelper.Log(DebugTypeEnum.Sound, "IM 发送语音消息OnRecvNewMessage");
    }
    #endregion

    #region 内部消息
    //登录接口
    private bool Login(string acc, string password)
    {
        if (m_login)
        {
            return false;
        }

        // acc + 1 is string concatenation, so user ID 42 logs in as account 421.
        ErrorCode errorcode = m_imAPI.Login(acc+1, "123456", "");

        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
            return true;
        }

        return false;
    }

    //登出接口
    private bool LoginOut()
    {
        // m_login is cleared even when the SDK reports failure, so a later Login is not blocked.
        ErrorCode errorcode = m_imAPI.Logout();

        m_login = false;

        if (errorcode == ErrorCode.YOUME_SUCCESS)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Handles a finished download by URL. The entry is marked as having its file, dropped from
    /// m_downingDic and converted from AMR to WAV; if conversion succeeds, it is played and the AMR
    /// file is deleted. The callback gets true even when conversion fails, and an unknown URL gives
    /// it false and null.
    /// </summary>
    public void Success(string url)
    {
        DebugHelper.Log(DebugTypeEnum.Sound, "IM 语音文件下载成功，url = " + url);

        if (m_downingDic.ContainsKey(url))
        {
            m_downingDic[url].bHaveFile = true;

            ulong id = m_downingDic[url].iRequestID;

            m_dic[id].bHaveFile = true;

            m_downingDic.Remove(url);

            ErrorCode errorcode = m_imAPI.ConvertAMRToWav(m_dic[id].strAmrSavePath, m_dic[id].strAudioSavePath);

            if (errorcode == ErrorCode.YOUME_SUCCESS)
            {
                m_dic[id].Play();

                File.Delete(m_dic[id].strAmrSavePath);
            }

            if (m_imDownloadCallBack != null)
            {
                m_imDownloadCallBack(true, m_dic[id]);
            }
        }
        else
        {
            if (m_imDownloadCallBack != null)
            {
                m_imDownloadCallBack(false, null);
            }
        }
    }

    /// <summary>
    /// On failure the callback gets the entry before it is removed from both dictionaries, so a
    /// later PlayVoice for that ID downloads again; an unknown URL is ignored without a callback.
    /// </summary>
    public void Error(string url)
    {
        DebugHelper.Log(DebugTypeEnum.Sound, "IM 语音文件下载失败，url = " + url);

        if (m_downingDic.ContainsKey(url))
        {
            ulong id = m_downingDic[url].iRequestID;

            if (m_imDownloadCallBack != null)
            {
                m_imDownloadCallBack(false, m_downingDic[url]);
            }

            m_dic.Remove(m_downingDic[url].iRequestID);

            m_downingDic.Remove(url);
        }
    }

    /// <summary>
    /// Once the cache holds more than m_maxLength entries, each call evicts exactly one and deletes
    /// its files, so 61 entries become 60. Which entry goes depends on Dictionary enumeration
    /// order, which is not guaranteed to be insertion order.
    /// </summary>
    private void CheckLength()
    {
        if (m_dic.Count > m_maxLength)
        {
            foreach (KeyValuePair<ulong,IMVoiceSendInfo> voi in m_dic)
            {
                if (File.Exists(voi.Value.strAudioSavePath))
                {
                    File.Delete(voi.Value.strAudioSavePath);
                }

                if (File.Exists(voi.Value.strAmrSavePath))
                {
                    File.Delete(voi.Value.strAmrSavePath);
                }

                // ContainsKey throws on a null key, and entries created in OnDownload have no
                // download URL, so those are skipped.
                if (voi.Value.strAudioDownloadPath != null && m_downingDic.ContainsKey(voi.Value.strAudioDownloadPath))
                {
                    m_downingDic.Remove(voi.Value.strAudioDownloadPath);
                }

                m_dic.Remove(voi.Key);

                // Leaving the loop right after Remove is required, because continuing to enumerate
                // a Dictionary changed during the loop throws InvalidOperationException.
                break;
            }
        }
    }
    #endregion
}
