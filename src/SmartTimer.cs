using System.Collections.Generic;
using SingleInstance;

/// <summary>
/// Runs the TimeEvent countdowns, one Update of each per frame, in the order they started.
/// </summary>
public class SmartTimer : MonoSingleInstanceDontDestroy<SmartTimer>
{
    private List<TimeEvent> m_events = new List<TimeEvent>();

    /// <summary>
    /// A countdown of time seconds (for RealServerTime: until that server time); it starts with Start.
    /// </summary>
    public TimeEvent Subscribe(double time, bool flag, TimeEventType type = TimeEventType.Time)
    {
        return new TimeEvent(time, flag, type);
    }

    internal void Add(TimeEvent e)
    {
        if (!m_events.Contains(e))
        {
            m_events.Add(e);
        }
    }

    internal void Remove(TimeEvent e)
    {
        m_events.Remove(e);
    }

    void Update()
    {
        TimeEvent[] events = m_events.ToArray();
        for (int i = 0; i < events.Length; ++i)
        {
            events[i].Update();
        }
    }
}
