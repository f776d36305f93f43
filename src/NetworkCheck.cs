using UnityEngine;


/// <summary>
/// 网络异常管理器
/// </summary>
public class NetworkCheck : SingleInstance.MonoSingleInstanceDontDestroy<NetworkCheck>
{
    /// <summary>
    /// 当前发送未接收的心跳包个数
    /// </summary>
    [SerializeField]
    private int m_sendHeartbeatCount = 0;
    /// <summary>
    /// 现在心跳包个数
    /// </summary>
    [SerializeField]
    private int m_currentCount = 0;
    /// <summary>
    /// 目标心跳包个数
    /// </summary>
    [SerializeField]
    private int m_targetHeartbeatCount = 4;
    /// <summary>
    /// 是否开启心跳
    /// </summary>
    private bool m_isOpenHeartbeat = false;

    private TimeTask m_timetask = null;
    private void Start()
    {
        
    }

    /// <summary>
    /// Drains the ActionList queue once per frame.
    /// </summary>
    private void Update()
    {
        ActionList.instance.Update();
    }
    
    public void InternetReachability()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            NetworkHelper.NotReachable();
        }
    }

    /// <summary>
    /// 心跳包相关
    /// </summary>
    public void OpenHeartbeat()
    {
        m_isOpenHeartbeat = true;
        m_sendHeartbeatCount = m_currentCount = 0;
    }

    public void SendHeartbeat()
    {
        // Each send schedules a 3-second timeout; a new send replaces the reference, so only the
        // latest task can be cancelled.
        m_sendHeartbeatCount++;
        m_timetask = TimeTaskManager.instance.AddTask(OverTime, 3f); //允许3秒内服务器返回信息
        if (m_isOpenHeartbeat)
        {
            m_currentCount++;
            // With the default target of 4, the timeout screen opens on the fifth send without a
            // reply.
            if (m_currentCount > m_targetHeartbeatCount)
            {
                // 网络卡 可能会有几秒延迟
                // Giving up ends the resends, and the next game counts from zero.
                Clear();
                m_currentCount = 0;
                NetworkHelper.OpenTimeout();
            }
        }
    }

    public void ReceiveHeartbeat()
    {
        if (m_isOpenHeartbeat)
        {
            m_currentCount = 0;
            if (m_timetask != null)
            {
                TimeTaskManager.instance.RemoveTask(m_timetask);
                m_timetask = null;
            }

            NetworkHelper.CloseHoldOn();
            WinMain.instance.StartSendHearttime();
        }
    }

    public void CloseHeartbeat()
    {
        m_isOpenHeartbeat = false;
    }

    public void Clear()
    {
        if (m_timetask !=null)
        {
            TimeTaskManager.instance.RemoveTask(m_timetask);
            m_timetask = null;
        }
    }

    /// <summary>
    /// When a reply is missing the heartbeat is sent again, the spinner is shown and the check is
    /// turned on; the count of sends without a reply goes on, so the target count opens the timeout.
    /// </summary>
    public void OverTime(object o)
    {
        //此状态是无线发送心跳 知道服务器返回
        m_timetask = null;
        //尝试发送心跳
        WinMain.instance.SendHeart();
        NetworkHelper.OpenHoldOn();
        WinMain.instance.EndSendHearttime();
        m_isOpenHeartbeat = true;
    }
}
