using UnityEngine;

//*************************************************
//聊天展示坐标
//*************************************************
/// <summary>
/// A map position shown in a chat message. The input gets the map name and position in brackets
/// at the position the input had when it was picked; on send, Machining turns that text into the
/// map link "2,mapId,x,y,z" that SMS.OnClick reads back.
/// </summary>
public class PointData
{
    private int     m_index;    //在输入中的位置
    private string  m_mapName;  //地图名字
    private int     m_mapID;    //地图ID
    private Vector3 m_pos;      //坐标
    private string  m_value;    //输入中的文字

    public PointData(int index, string mapName, int mapID, Vector3 pos)
    {
        m_index = index;
        m_mapName = mapName;
        m_mapID = mapID;
        m_pos = pos;
        m_value = string.Format("[{0}({1},{2})]", mapName, (int)pos.x, (int)pos.z);
    }

    /// <summary>
    /// The text put into the input.
    /// </summary>
    public string value
    {
        get { return m_value; }
    }

    /// <summary>
    /// True when the input no longer holds the position's text at its place.
    /// </summary>
    public bool isInvalid(string input)
    {
        return input.Length < m_index + m_value.Length || input.Substring(m_index, m_value.Length) != m_value;
    }

    /// <summary>
    /// The message to send with the position's text made a link. The place is found by the text,
    /// since an item link put in before it changes the message's length.
    /// </summary>
    public string Machining(string msg)
    {
        int index = msg.IndexOf(m_value);
        if (index < 0)
        {
            return msg;
        }
        string link = string.Format("[url=2,{0},{1},{2},{3}]{4}[/url]", m_mapID, m_pos.x, m_pos.y, m_pos.z, m_value);
        return msg.Substring(0, index) + link + msg.Substring(index + m_value.Length);
    }
}
