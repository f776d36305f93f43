/*
 * Singleton that runs registered actions at each full hour. Start turns a time given in seconds
 * after Helpers.GMT into a DateTime and computes the seconds left until the next full hour. It
 * then arms a Timer, whose callback runs every action and rearms for a further hour. Start clears
 * the action list after arming, so Add must be called after Start. Stop disarms the timer until
 * Start is called again.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 整点刷新
/// </summary>
public class WholePointTime : SingleInstance.SingleInstance<WholePointTime>
{
    /// <summary>
    /// 是否启动计时器
    /// </summary>
    private bool m_enbled;

    private Timer m_timer;

    private List<Action> m_list;

    public WholePointTime()
    {
        m_enbled = false;
        m_list = new List<Action>();
    }

    /// <summary>
    /// 启动整点计时器
    /// </summary>
    public void Start(long time)
    {
        m_enbled = true;

        DateTime now = Helpers.GMT.AddSeconds(time);
        // Truncates to the current hour, then adds one; e.g. 14:37:20 gives 15:00:00 and 1360
        // seconds, and exactly 14:00:00 gives a full 3600 seconds instead of 0.
        DateTime whole = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0).AddHours(1);
        double interval = (whole - now).TotalSeconds;

        Theout(interval);

        // Drops any actions registered before this Start, including from an earlier run.
        m_list.Clear();
    }

    private void Theout(double interval)
    {
        if (m_enbled)
        {
            if (m_timer != null)
            {
                // Destroys any pending timer first, so at most one remains armed.
                m_timer.Destroy();
            }
            m_timer = new Timer((float)interval, float.MaxValue, Update, null);
        }
    }

    private void Update()
    {
        if (m_enbled)
        {
            // Rearms for one hour before running the actions, so the next tick is scheduled even
            // if an action throws.
            Theout(60 * 60);

            for (int i = 0; i < m_list.Count; i++)
            {
                m_list[i]();
            }
        }
    }

    public void Add( Action actime )
    {
        m_list.Add(actime);
    }

    public void Stop()
    {
        if (m_enbled)
        {
            m_enbled = false;

            // Whenever m_enbled is true, Start has already created a timer, so this is non-null
            // here.
            m_timer.Destroy();
        }
    }
}
