using System.Collections.Generic;

//*************************************************
//频道数据
//*************************************************
/// <summary>
/// The messages of one chat channel (or of one private conversation), whether it has unread ones,
/// and the scroll state its view left.
/// </summary>
public class ChannelData
{
    private CommonEnum.ChatChannel_Type m_channel;                          //频道
    private List<SMSData>               m_data = new List<SMSData>();       //聊天记录
    private bool                        m_isNew = false;                    //有新消息
    private ScrollViewData              m_svData = new ScrollViewData();    //滚动位置

    public ChannelData(CommonEnum.ChatChannel_Type channel)
    {
        m_channel = channel;
    }

    public CommonEnum.ChatChannel_Type channel
    {
        get { return m_channel; }
    }

    public List<SMSData> data
    {
        get { return m_data; }
    }

    /// <summary>
    /// Set by Add; the views clear it when they show the channel.
    /// </summary>
    public bool isNew
    {
        get { return m_isNew; }
        set { m_isNew = value; }
    }

    public ScrollViewData sv_data
    {
        get { return m_svData; }
    }

    public void Add(SMSData data)
    {
        m_data.Add(data);
        m_isNew = true;
    }
}
