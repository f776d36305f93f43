using System.Collections.Generic;

/// <summary>
/// 信息管线数据存储模块
/// </summary>
public class MarqueeData : SingleInstance.SingleInstance<MarqueeData>
{
    /// <summary>
    /// 数据流
    /// </summary>
    private List<string> m_data;

    /// <summary>
    /// 数据流存储游戏界面数据
    /// </summary>
    private List<string> m_otherData;

    /// <summary>
    /// Two separate FIFO queues: one feeds Marquee, the other MarqueeOther.
    /// </summary>
    public MarqueeData()
    {
        m_data = new List<string>();
        m_otherData = new List<string>();
    }

    /// <summary>
    /// 数量
    /// </summary>
    public int Count
    {
        get
        {
            return m_data.Count;
        }
    }

    /// <summary>
    /// 游戏界面数量
    /// </summary>
    public int OtherCount
    {
        get
        {
            return m_otherData.Count;
        }
    }

    /// <summary>
    /// 推入一个数据
    /// </summary>
    /// <param name="value">数据</param>
    public void Push(string value)
    {
        m_data.Add(value);
    }

    /// <summary>
    /// 游戏界面推入一个数据
    /// </summary>
    /// <param name="value"></param>
    public void PushOther(string value)
    {
        m_otherData.Add(value);
    }

    /// <summary>
    /// 弹出一个数据
    /// </summary>
    public string Pop()
    {
        // An empty queue returns null.
        string temp = null;
        if (m_data.Count > 0)
        {
            temp = m_data[0];
            m_data.RemoveAt(0);
        }

        return temp;
    }

    /// <summary>
    /// 游戏界面弹出一个数据
    /// </summary>
    /// <returns></returns>
    public string PopOtherData()
    {
        string temp = null;
        if (m_otherData.Count > 0)
        {
            temp = m_otherData[0];
            m_otherData.RemoveAt(0);
        }

        return temp;
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    public void Clear()
    {
        m_data.Clear();
    }

    /// <summary>
    /// 清空游戏界面数据
    /// </summary>
    public void ClearOtherData()
    {
        m_otherData.Clear();
    }
}
