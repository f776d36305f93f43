/*
 * Implements hold-to-talk voice recording. Press checks the use situation (team, guild or the
 * current chat channel) and moves to Ready. Update turns Ready into Start after m_ready seconds
 * and calls recStart, reports elapsed time through recTime, and fails the recording after
 * m_recMaxTime. On release, a ray through the touch point decides the outcome: held over the
 * button for at least one second means success, otherwise the recording is cancelled. The IM
 * interface then reports the uploaded clip to OutRecResult, which sends it as a voice chat message
 * and uses m_dic to find the target captured at start by request id.
 */
using System.Collections.Generic;
using UnityEngine;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

public class VoIPButton : MonoBehaviour
{
    private enum State
    {
        None,
        Ready,
        Start,
        End,
    }

    private enum UseSituation
    {
        None,
        Team,
        Faction,
        ChatChannel,
        PrivateChat,
    }

    public delegate void RecStart();
    public delegate void RecResult(bool result);
    public delegate void RecTime(float time);

    /// <summary>
    /// Message text for a voice clip: request id, download path and duration, separated by commas.
    /// </summary>
    private const string m_url = "{0},{1},{2}";
    [SerializeField]
    private UseSituation m_useSituation = UseSituation.None;
    [SerializeField]
    private GameObject m_voIP = null;
    [SerializeField]
    private UILabel m_recTime = null;
    [SerializeField]
    private UILabel m_tips = null;
    /// <summary>
    /// Seconds the button must be held before recording starts.
    /// </summary>
    [SerializeField]
    private float m_ready = 1;
    [SerializeField]
    private float m_recMaxTime = 10;
    /// <summary>
    /// Moves None to Ready on an accepted press, Ready to Start only in Update, and to End on
    /// release or timeout.
    /// </summary>
    private State m_state = State.None;
    /// <summary>
    /// Press time while Ready; recording start time once Start.
    /// </summary>
    private float m_time = 0;
    /// <summary>
    /// Maps a recording request id to its target, captured at start: the channel number as text for
    /// ChatChannel, the receiver name for PrivateChat. Entries are removed only when a successful
    /// result arrives.
    /// </summary>
    private Dictionary<ulong, string> m_dic = new Dictionary<ulong, string>();

    /// <summary>
    /// Start points the three callbacks at this class's handlers; Press and Update check each for
    /// null before calling it.
    /// </summary>
    public RecStart recStart;
    public RecResult recResult;
    public RecTime recTime;

    private void Awake()
    {
        UIEventListener.Get(gameObject).onPress = Press;
        m_voIP.SetActive(false);
    }

    private void Start()
    {
        recStart = VoIPRecStart;
        recResult = VoIPRecResult;
        recTime = VoIPRecTime;

        m_tips.color = new Color(0.874509811f, 0.7843137f, 0.7137255f, 1);
        m_tips.overflowMethod = UILabel.Overflow.ResizeFreely;
        m_tips.text =Helpers.Language(906518);
       
    }

    /// <summary>
    /// Set only when a press passes its checks; the next Press call while it is set is handled as
    /// the release, whatever the state flag says.
    /// </summary>
    private bool m_pressValid = false;

    private void Press(GameObject go, bool state)
    {
        if (!m_pressValid && state)
        {
         
            m_state = State.Ready;
            m_time = Time.realtimeSinceStartup;
            // Resets state to None so Update never starts recording for this press, but the
            // situation checks below still run.
            if (VoiceRoom.IsGo())
            {
                m_state = State.None;
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(906512));
            }
            // Team and Faction require membership, ChatChannel checks the channel currently shown,
            // and None and PrivateChat always accept.
            switch (m_useSituation)
            {
                case UseSituation.Team:
                    if (SingleInstance<TeamManager>.instance.HaveTeam())
                    {
                        m_pressValid = true;
                    }
                    else
                    {
                        m_state = State.None;
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(760015));
                    }
                    break;
                case UseSituation.Faction:
                    if (SingleInstance<GuildInfo>.instance.m_haveGuild)
                    {
                        m_pressValid = true;
                    }
                    else
                    {
                        m_state = State.None;
                        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(760014));
                    }
                    break;
                case UseSituation.ChatChannel:
                    switch (SingleInstance<SMSManager>.instance.showChannel)
                    {
                        case CommonEnum.ChatChannel_Type.Team:
                            if (SingleInstance<TeamManager>.instance.HaveTeam())
                            {
                                m_pressValid = true;
                            }
                            else
                            {
                                m_state = State.None;
                                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(760015));
                            }
                            break;
                        case CommonEnum.ChatChannel_Type.Faction:
                            if (SingleInstance<GuildInfo>.instance.m_haveGuild)
                            {
                                m_pressValid = true;
                            }
                            else
                            {
                                m_state = State.None;
                                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(760014));
                            }
                            break;
                        default:
                            m_pressValid = true;
                            break;
                    }
                    break;
                default:
                    m_pressValid = true;
                    break;
            }
        }
        else if (m_pressValid)
        {
            m_pressValid = false;
            // Casts from the first touch through every collider and matches the hit by GameObject
            // name, so any object with the same name counts as the button.
            Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit[] rayHits = Physics.RaycastAll(ray.origin, ray.direction, float.PositiveInfinity);
            for (int i = 0; i < rayHits.Length; i++)
            {
                RaycastHit hit = rayHits[i];
                if (hit.collider.gameObject.name == gameObject.name)
                {
                    if (m_state == State.Start && recResult != null)
                    {
                        // Measured from recording start: releasing after 0.6 s shows the tip and
                        // cancels, while 1.4 s stops and sends.
                        float _time = Time.realtimeSinceStartup - m_time;
                        if (_time < 1)
                            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(906517), 1));
                        recResult(_time >= 1 ? true : false);
                    }
                    m_state = State.End;
                    return;
                }
            }
            // Released away from the button, so an active recording is cancelled.
            if (m_state == State.Start && recResult != null)
            {
                recResult(false);
            }
            m_state = State.End;
        }
    }

    /// <summary>
    /// With m_ready 1 and m_recMaxTime 10, a press at t = 5 starts recording at the first frame at
    /// or after 6 and fails it at or after 16; frames in between report elapsed time.
    /// </summary>
    private void Update()
    {
        float _time = Time.realtimeSinceStartup;
        if (m_state == State.Ready && (_time - m_time) >= m_ready )
        {
            m_state = State.Start;
            m_time = _time;
            if (recStart != null)
            {
                recStart();
            }
        }
        else if (m_state == State.Start && (_time - m_time) >= m_recMaxTime)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.NewMessage,string.Format(Helpers.Language(906516), m_recMaxTime));
            // Set to End before the callback, so the later release finds no active recording and
            // does not call recResult again.
            m_state = State.End;
            if (recResult != null)
            {
                recResult(false);
            }
        }
        else if (m_state == State.Start && recTime != null)
        {
            recTime(_time - m_time);
        }
    }

    /// <summary>
    /// StartRecord fills the request id through ref; the target is stored once per id, and other
    /// situations store nothing.
    /// </summary>
    private void VoIPRecStart()
    {
        m_voIP.SetActive(true);
        ulong id = 0;
        MonoSingleInstanceDontDestroy<IMInterface>.instance.StartRecord(OutRecResult, ref id);
        if (!m_dic.ContainsKey(id))
        {
            switch (m_useSituation)
            {
                case UseSituation.ChatChannel:
                    m_dic.Add(id, ((int)(SingleInstance<SMSManager>.instance.showChannel)).ToString());
                    break;
                case UseSituation.PrivateChat:
                    m_dic.Add(id, FriendChat.m_temp.name);
                    break;
            }
        }
        DebugHelper.Log(DebugTypeEnum.VoIP, "录音开始", true);
    }

    private void VoIPRecResult(bool result)
    {
        m_voIP.SetActive(false);
        if (result)
        {
            MonoSingleInstanceDontDestroy<IMInterface>.instance.StopRecord();
            DebugHelper.Log(DebugTypeEnum.VoIP, "录音成功", true);
        }
        else
        {
            MonoSingleInstanceDontDestroy<IMInterface>.instance.CancelRecord();
            DebugHelper.Log(DebugTypeEnum.VoIP, "录音失败", true);
        }
    }

    /// <summary>
    /// Shows a countdown from the whole elapsed seconds: with a maximum of 10 and 3.7 s elapsed,
    /// (int)3.7 = 3 gives 10 - 1 - 3 = 6.
    /// </summary>
    private void VoIPRecTime(float time)
    {
        if (m_recTime != null)
        {
            m_recTime.text = (m_recMaxTime - 1 - (int)time).ToString();
        }
    }

    /// <summary>
    /// A failed result sends nothing and leaves its m_dic entry in place.
    /// </summary>
    private void OutRecResult(bool result, IMVoiceSendInfo info)
    {
        DebugHelper.Log(DebugTypeEnum.VoIP, string.Format("录音结果返回: {0}", result), true);
        if (result)
        {
            // An id without an entry gives an empty name, which only the private message uses.
            string name = m_dic.ContainsKey(info.iRequestID) ? m_dic[info.iRequestID] : string.Empty;
            switch (m_useSituation)
            {
                case UseSituation.Team:
                    c2gs_chat msgT = new c2gs_chat();
                    msgT.voice = 1;
                    msgT.msg = string.Format(m_url, info.iRequestID, info.strAudioDownloadPath, info.iDuration);
                    // Team and Faction send on fixed channel ids; ChatChannel uses the channel
                    // shown at the time the result arrives.
                    msgT.channel_id = 16;
                    SingleInstance<MapServer>.instance.Send(msgT, GameCode.cmd_c2gs_chat);
                    break;
                case UseSituation.Faction:
                    c2gs_chat msgF = new c2gs_chat();
                    msgF.voice = 1;
                    msgF.msg = string.Format(m_url, info.iRequestID, info.strAudioDownloadPath, info.iDuration);
                    msgF.channel_id = 4;
                    SingleInstance<MapServer>.instance.Send(msgF, GameCode.cmd_c2gs_chat);
                    break;
                case UseSituation.ChatChannel:
                    c2gs_chat msgC = new c2gs_chat();
                    msgC.voice = 1;
                    msgC.msg = string.Format(m_url, info.iRequestID, info.strAudioDownloadPath, info.iDuration);
                    msgC.channel_id = (int)SingleInstance<SMSManager>.instance.showChannel;
                    SingleInstance<MapServer>.instance.Send(msgC, GameCode.cmd_c2gs_chat);
                    break;
                case UseSituation.PrivateChat:
                    c2gs_chat_private_by_name msgP = new c2gs_chat_private_by_name();
                    msgP.voice = 1;
                    msgP.recver_name = name;
                    msgP.msg = string.Format(m_url, info.iRequestID, info.strAudioDownloadPath, info.iDuration);
                    SingleInstance<MapServer>.instance.Send(msgP, GameCode.cmd_c2gs_chat_private_by_name);
                    break;
            }
            if (m_dic.ContainsKey(info.iRequestID))
            {
                m_dic.Remove(info.iRequestID);
            }
        }
    }
}
