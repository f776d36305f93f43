using UnityEngine;
using SingleInstance;

/// <summary>
/// Shows the round-trip ping time to Game.IP on screen and keeps the object across scene loads. A
/// new Ping starts only after the previous one is done and TimeCounter reports more than 3 passed.
/// The last result is kept for OnGUI.
/// </summary>
public class PingTime : SingleInstance.MonoSingleInstanceDontDestroy<PingTime>
{
    Ping m_p = null;
    int m_time;
    TimeCounter m_timeCounter;
    // Use this for initialization
    void Start()
    {
        m_p = new Ping(Game.IP);
        m_timeCounter = new TimeCounter();
    }

    void FixedUpdate()
    {
        if (m_p.isDone && m_timeCounter.GetPassTime() > 3)
        {
            m_time = m_p.time;
            m_p = new Ping(Game.IP);

            m_timeCounter.ResetCounter();
        }
    }

    void OnGUI()
    {
        // A time of -1 from Ping is shown in red as 9999. Before the first result, m_time is 0.
        if (m_time != -1)
        {
            GUI.color = Color.green;
            GUILayout.Label("ping :" + m_time);
        }
        else
        {
            GUI.color = Color.red;
            GUILayout.Label("ping : 9999");
        }
    }
}
