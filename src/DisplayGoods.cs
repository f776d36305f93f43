//*************************************************
//聊天展示物品
//*************************************************
/// <summary>
/// An item shown in a chat message. The input gets the item's name in brackets at the position
/// the input had when the item was picked; on send, Machining turns that text into the item link
/// "1,channel,itemId" that SMS.OnClick reads back.
/// </summary>
public class DisplayGoods
{
    private int     m_index;    //在输入中的位置
    private string  m_name;     //物品名字
    private long    m_id;       //物品ID
    private int     m_quality;  //品质
    private string  m_value;    //输入中的文字

    public DisplayGoods(int index, string name, long id, int quality)
    {
        m_index = index;
        m_name = name;
        m_id = id;
        m_quality = quality;
        m_value = string.Format("[{0}]", name);
    }

    public long id
    {
        get { return m_id; }
    }

    /// <summary>
    /// The text put into the input.
    /// </summary>
    public string value
    {
        get { return m_value; }
    }

    /// <summary>
    /// True when the input no longer holds the item's text at its position.
    /// </summary>
    public bool isInvalid(string input)
    {
        return input.Length < m_index + m_value.Length || input.Substring(m_index, m_value.Length) != m_value;
    }

    /// <summary>
    /// The message to send: the item's text becomes a link in the item's quality colour. Input
    /// whose item text was edited away is sent as it is.
    /// </summary>
    public string Machining(string input, CommonEnum.ChatChannel_Type channel)
    {
        if (isInvalid(input))
        {
            return input;
        }
        string link = string.Format("[url=1,{0},{1}]{2}[/url]", (int)channel, m_id, SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(m_value, m_quality));
        return input.Substring(0, m_index) + link + input.Substring(m_index + m_value.Length);
    }
}
