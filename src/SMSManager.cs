/*
 * Holds chat history on the client. SMSData is one chat line, and SMSManager files each line into
 * per-channel ChannelData buffers plus per-name private chat buffers. The public Add overloads
 * turn server chat, private echoes, system notices and outside text into SMSData. They drop any
 * line whose channel falls outside the usual-channel mask, then pass the rest to the private Add.
 * That Add raises UI events and may play voice. It appends each line to the General buffer, to the
 * line's own channel buffer and, for private lines, to a per-contact buffer and a recent-contact
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoNetWorkMessage;

//*************************************************
//短信数据
//*************************************************
public class SMSData
{
    private CommonEnum.ChatChannel_Type m_channel;  //频道
    private int                     m_vip;          //VIP等级
    private long                    m_id;           //人物ID
    private string                  m_name;         //人物名字
    private string                  m_recver;       //接收方名字【私聊】
    private CommonEnum.Career_Type  m_career;       //职业
    private int                     m_level;        //人物等级
    private string                  m_text;         //聊天内容
    private bool                    m_self;         //是否是自己
    private bool                    m_voice;        //是否使用语音
    private bool                    m_yetPlay = false;//语音已播放
    /// <summary>
    /// Stored as received; posX and posZ divide them by 100000 when read.
    /// </summary>
    private float                   m_pos_x = 0f;   //坐标X
    private float                   m_pos_z = 0f;   //坐标Z
    private int                     m_pos_index = 0;//坐标地图

    /// <summary>
    /// Leaves recver null, so this form suits lines that are not private chat.
    /// </summary>
    public SMSData(
        CommonEnum.ChatChannel_Type channel,
        int                         vip,
        long                        id,
        string                      name,
        CommonEnum.Career_Type      career,
        int                         level,
        string                      text,
        bool                        self = false,
        bool                        voice = false)
    {
        m_channel = channel;
        m_vip = vip;
        m_id = id;
        m_name = name;
        m_career = career;
        m_level = level;
        m_text = text;
        m_self = self;
        m_voice = voice;
    }

    /// <summary>
    /// Private chat form. For our own line, recver names the other side, and Add keys the private
    /// buffer by it.
    /// </summary>
    public SMSData(
        CommonEnum.ChatChannel_Type channel,
        int                         vip,
        long                        id,
        string                      name,
        string                      recver,
        CommonEnum.Career_Type      career,
        int                         level,
        string                      text,
        bool                        self = false,
        bool                        voice = false)
    {
        m_channel = channel;
        m_vip = vip;
        m_id = id;
        m_name = name;
        m_recver = recver;
        m_career = career;
        m_level = level;
        m_text = text;
        m_self = self;
        m_voice = voice;
    }

    /// <summary>
    /// Notice form: sender id, vip and level are zero, name is empty and career is the enum
    /// default, so the line has no speaker.
    /// </summary>
    public SMSData(
        CommonEnum.ChatChannel_Type channel,
        string                      text,
        bool                        self = false,
        bool                        voice = false)
    {
        m_channel = channel;
        m_vip = 0;
        m_id = 0;
        m_name = string.Empty;
        m_career = default(CommonEnum.Career_Type);
        m_level = 0;
        m_text = text;
        m_self = self;
        m_voice = voice;
    }

    public CommonEnum.ChatChannel_Type channel
    {
        get { return m_channel; }
    }

    public int vip
    {
        get { return m_vip; }
    }

    public long id
    {
        get { return m_id; }
    }

    public string name
    {
        get { return m_name; }
    }

    public string recver
    {
        get { return m_recver; }
    }

    public CommonEnum.Career_Type career
    {
        get { return m_career; }
    }

    public int level
    {
        get { return m_level; }
    }

    public string text
    {
        get { return m_text; }
    }

    public bool self
    {
        get { return m_self; }
    }

    public bool voice
    {
        get { return m_voice; }
    }

    /// <summary>
    /// Unlike the constructor fields, this flag can change later, so a voice clip can be marked as
    /// already played.
    /// </summary>
    public bool yetPlay
    {
        get { return m_yetPlay; }
        set { m_yetPlay = value; }
    }

    public float posX
    {
        // The setter stores the raw value and the getter scales it, so the two do not round-trip:
        // setting 150000 reads back as 1.5.
        get { return m_pos_x / 100000f; }
        set { m_pos_x = value; }
    }

    public float posZ
    {
        get { return m_pos_z / 100000f; }
        set { m_pos_z = value; }
    }

    public int posIndex
    {
        get { return m_pos_index; }
        set { m_pos_index = value; }
    }
}

//*************************************************
//短信管理
//*************************************************
public class SMSManager : SingleInstance.SingleInstance<SMSManager>
{
    private Dictionary<CommonEnum.ChatChannel_Type, ChannelData> 
                        m_data;             //数据
    private CommonEnum.ChatChannel_Type         
                        m_showChannel = CommonEnum.ChatChannel_Type.Current;
                                            //当前显示的频道
    private DisplayGoods
                        m_display;          //当前展示的东西
    private DisplayGoods
                        m_display1;         //当前展示的东西
    private PointData   m_pointData;        //当前展示的坐标
    private PointData   m_pointData1;       //当前展示的坐标

    /// <summary>
    /// Mask of channels accepted at all. Each public Add checks it through Allow before it builds a
    /// line, and Clear restores this starting value.
    /// </summary>
    private CommonEnum.ChatChannel_Type m_usualChannel = (CommonEnum.ChatChannel_Type)127;
                                        //日常频道
    private CommonEnum.ChatChannel_Type m_voiceChannel = (CommonEnum.ChatChannel_Type)382;
                                        //语音播放频道
    private Dictionary<string, ChannelData>
                        m_privateData;  //私聊数据

    /// <summary>
    /// Registers nine channel buffers. Clear replaces their values but adds no keys.
    /// </summary>
    public SMSManager()
    {
        m_data = new Dictionary<CommonEnum.ChatChannel_Type, ChannelData>();
        m_data.Add(CommonEnum.ChatChannel_Type.Anchor, new ChannelData(CommonEnum.ChatChannel_Type.Anchor));
        m_data.Add(CommonEnum.ChatChannel_Type.Command, new ChannelData(CommonEnum.ChatChannel_Type.Command));
        m_data.Add(CommonEnum.ChatChannel_Type.Current, new ChannelData(CommonEnum.ChatChannel_Type.Current));
        m_data.Add(CommonEnum.ChatChannel_Type.Faction, new ChannelData(CommonEnum.ChatChannel_Type.Faction));
        m_data.Add(CommonEnum.ChatChannel_Type.General, new ChannelData(CommonEnum.ChatChannel_Type.General));
        m_data.Add(CommonEnum.ChatChannel_Type.Private, new ChannelData(CommonEnum.ChatChannel_Type.Private));
        m_data.Add(CommonEnum.ChatChannel_Type.System, new ChannelData(CommonEnum.ChatChannel_Type.System));
        m_data.Add(CommonEnum.ChatChannel_Type.Team, new ChannelData(CommonEnum.ChatChannel_Type.Team));
        m_data.Add(CommonEnum.ChatChannel_Type.World, new ChannelData(CommonEnum.ChatChannel_Type.World));

        // Private buffers are keyed by the other player's name, not by id, and each is created on
        // its first message.
        m_privateData = new Dictionary<string, ChannelData>();
    }

    //当前显示的频道
    public CommonEnum.ChatChannel_Type showChannel
    {
        get { return m_showChannel; }
        set { m_showChannel = value; }
    }
    //发送时的频道
    public CommonEnum.ChatChannel_Type sendChannel
    {
        // Shares its field with showChannel, so changing the send channel also changes the shown
        // channel.
        get { return m_showChannel; }
        set { m_showChannel = value; }
    }
    //物品
    public DisplayGoods display
    {
        get { return m_display; }
        set { m_display = value; }
    }
    //物品1
    public DisplayGoods display1
    {
        get { return m_display1; }
        set { m_display1 = value; }
    }
    //坐标
    public PointData point
    {
        get { return m_pointData; }
        set { m_pointData = value; }
    }
    //坐标1
    public PointData point1
    {
        get { return m_pointData1; }
        set { m_pointData1 = value; }
    }
    //当前显示频道数据
    public ChannelData data
    {
        // Indexes directly, so a shown channel outside the registered keys throws
        // KeyNotFoundException; Get returns null in that case instead.
        get { return m_data[m_showChannel]; }
    }
    //全部频道数据
    public Dictionary<CommonEnum.ChatChannel_Type, ChannelData> list
    {
        get { return m_data; }
    }
    //日常频道
    public CommonEnum.ChatChannel_Type usualChannel
    {
        get { return m_usualChannel; }
        set { m_usualChannel = value; }
    }
    //语音播放频道
    public CommonEnum.ChatChannel_Type voiceChannel
    {
        get { return m_voiceChannel; }
        set { m_voiceChannel = value; }
    }
    //私聊数据
    public Dictionary<string, ChannelData> privateData
    {
        get { return m_privateData; }
    }

    //判断包含频道
    private bool Allow(CommonEnum.ChatChannel_Type allow, CommonEnum.ChatChannel_Type channel)
    {
        // True when every bit of channel is also set in allow. For example, with an allow mask of
        // 3, a channel value of 2 gives 2 & 3 = 2 and passes, while 4 gives 0 and fails.
        return (channel & allow) == channel;
    }
    //内部添加方法
    private void Add(SMSData data)
    {
        // The mini-chat event is raised before any filing, so it fires for every line that reaches
        // this method.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Chat_MinChat, data);

        // Voice plays only for voice lines from other players whose channel passes the voice mask;
        // our own echoed lines stay silent.
        if (data.voice && Allow(m_voiceChannel, data.channel) && !data.self)//播放语音
        {
            Helpers.PlayVoIP(data);
        }
        //综合频道数据
        ChannelData channelData = m_data[CommonEnum.ChatChannel_Type.General];
        // Every line lands in the General buffer, whatever its channel.
        channelData.Add(data);
        if (data.channel == CommonEnum.ChatChannel_Type.Private)
        {
            // The key is the other party: the recipient for our own echo and the sender otherwise,
            // so both directions of one conversation share a buffer.
            string name = data.self ? data.recver : data.name;

            if (!m_privateData.ContainsKey(name))
            {
                m_privateData.Add(name, new ChannelData(CommonEnum.ChatChannel_Type.Private));
            }
            // A recent-contact entry is created once per name from an incoming message's sender
            // data; our own message holds our id, career and level, not the contact's, so it adds none.
            if (!data.self && !SingleInstance.SingleInstance<FriendManager>.instance.recent.ContainsKey(name))
            {
                FriendData recent = new FriendData(data.id, data.career, name, data.level, 0, Online_State_Type.Offline, Friend_Option_Type.Recent);
                SingleInstance.SingleInstance<FriendManager>.instance.recent.Add(name, recent);
            }
            ChannelData privateChannel = m_privateData[name];
            privateChannel.Add(data);
            // These events follow the append, so listeners read a buffer that already holds the
            // new line.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Chat_Private_Reminder, name);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Chat_Private_Init);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Chat_Private_New);
        }

        // Throws KeyNotFoundException if the channel is not one of the nine registered in the
        // constructor.
        ChannelData channel = m_data[data.channel];
        channel.Add(data);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Chat_Reminder);

        // The shown list redraws when the line belongs to the shown channel, or when General is
        // shown, since every line was added there.
        if (data.channel == m_showChannel || m_showChannel == CommonEnum.ChatChannel_Type.General)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Social_Chat_Init);
        }
    }

    //添加数据
    public void Add(gs2c_chat msg)
    {
        // The wire channel id is cast straight to the enum and then filtered by the usual-channel
        // mask.
        CommonEnum.ChatChannel_Type channel = (CommonEnum.ChatChannel_Type)msg.channel_id;
        if (Allow(m_usualChannel, channel))
        {
            // Our own lines are recognised by comparing the sender name with the main character's
            // name, not by id.
            bool selt = (msg.sender_name == SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Info.m_name);

            SMSData data = new SMSData(channel, msg.vip, msg.sender_id, msg.sender_name, (CommonEnum.Career_Type)msg.career, msg.level, msg.msg, selt, msg.voice == 1);
            data.posX = msg.pos_x;
            // The message's pos_y field feeds the Z coordinate.
            data.posZ = msg.pos_y;
            data.posIndex = msg.pos_index;
            this.Add(data);
        }
    }

    public void AddOutSMS(CommonEnum.ChatChannel_Type channel, string text)
    {
        if (Allow(m_usualChannel, channel))
        {
            // Outside text has no sender: id, vip and level are zero, name is empty, career is
            // Master and position is zero.
            SMSData data = new SMSData(channel, 0, 0, string.Empty, CommonEnum.Career_Type.Master, 0, text, false, false);
            data.posX = 0;
            data.posZ = 0;
            data.posIndex = 0;
            this.Add(data);
        }
    }

    //系统通知
    public void Add(CommonEnum.ChatChannel_Type channel, string text)
    {
        if (Allow(m_usualChannel, channel))
        {
            // Uses the notice constructor, so recver stays null and the line has no speaker.
            SMSData data = new SMSData(channel, text);
            this.Add(data);
        }
    }

    //私聊返回发送方
    public void Add(gs2c_chat_private_to_sender msg)
    {
        // Private messages carry no channel id, so both private overloads test the Private channel
        // itself against the usual mask.
        if (Allow(m_usualChannel, CommonEnum.ChatChannel_Type.Private))
        {
            // Our own player info fills the sender fields and self is true, so Add files the line
            // under the recipient's name and creates no recent contact.
            SMSData data = new SMSData(CommonEnum.ChatChannel_Type.Private,
                Helpers.playerInfo.m_vipLevel,
                Helpers.playerInfo.m_ID,
                Helpers.playerInfo.m_name,
                msg.recver_name,
                (CommonEnum.Career_Type)Helpers.playerInfo.m_career,
                Helpers.level,
                msg.msg,
                true,
                msg.voice == 1);
            data.posX = msg.pos_x;
            data.posZ = msg.pos_y;
            data.posIndex = msg.pos_index;
            this.Add(data);
        }
    }

    //私聊返回接收方
    public void Add(gs2c_chat_private_to_recver msg)
    {
        if (Allow(m_usualChannel, CommonEnum.ChatChannel_Type.Private))
        {
            // Sender fields come from the message and self is false, so Add files the line under
            // the sender's name and may create a recent-contact entry for them.
            SMSData data = new SMSData(CommonEnum.ChatChannel_Type.Private,
                msg.vip,
                msg.sender_id,
                msg.sender_name,
                Helpers.playerInfo.m_name,
                (CommonEnum.Career_Type)msg.career,
                msg.level,
                msg.msg,
                false,
                msg.voice == 1);
            data.posX = msg.pos_x;
            data.posZ = msg.pos_y;
            data.posIndex = msg.pos_index;
            this.Add(data);
        }
    }

    //获取频道数据
    public ChannelData Get(CommonEnum.ChatChannel_Type channelType)
    {
        // Returns null for channels outside the registered ones, where the data property would
        // throw instead.
        if (m_data.ContainsKey(channelType))
        {
            return m_data[channelType];
        }
        return null;
    }

    //清空
    public void Clear()
    {
        // Walks a copy of the keys, so assigning into m_data does not change the collection being
        // enumerated. Each channel gets a fresh empty buffer rather than being removed.
        foreach (CommonEnum.ChatChannel_Type key in new List<CommonEnum.ChatChannel_Type>(m_data.Keys)) m_data[key] = new ChannelData(key);
        m_privateData.Clear();
        // After Clear the shown channel is General, whereas a new manager starts on Current.
        m_showChannel = CommonEnum.ChatChannel_Type.General;
        m_display = null;
        m_display1 = null;
        m_pointData = null;
        m_pointData1 = null;
        // Both masks return to their starting values, undoing any change made through usualChannel
        // or voiceChannel.
        m_usualChannel = (CommonEnum.ChatChannel_Type)127;
        m_voiceChannel = (CommonEnum.ChatChannel_Type)382;
    }
}
