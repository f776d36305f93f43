using System;
using UnityEngine;

/// <summary>
/// A countdown of SmartTimer (Subscribe). After Start, each time another interval has passed,
/// the update callbacks get the event, whose surplusTimeRound is the seconds left; Start calls
/// them once at once too. When the time is up they are called a last time (0 left), then the
/// complete callbacks, and the event ends. Reset stops it; it is not called again.
/// Time of the kind Time follows Time.deltaTime; IngoreTimeScale and RealServerTime follow the
/// real time (Time.realtimeSinceStartup). For RealServerTime the time given is the server time
/// (Helpers.serverTime, in seconds) that the countdown ends at.
/// </summary>
public class TimeEvent
{
    private float m_time;

    private TimeEventType m_type;

    private float m_interval = 0f;

    private Action<TimeEvent> m_onInterval;

    private Action<TimeEvent> m_onUpdate;

    private Action m_onComplete;

    private float m_passTime = 0f;

    private float m_nextTime = 0f;

    private float m_lastRealTime = 0f;

    private bool m_running = false;

    public TimeEvent()
    {
    }

    /// <summary>
    /// The second argument is kept as given; it changes nothing here (each event counts down once).
    /// </summary>
    public TimeEvent(double time, bool flag, TimeEventType type)
    {
        m_time = (float)(type == TimeEventType.RealServerTime ? time - Helpers.serverTime : time);
        m_type = type;
    }

    /// <summary>
    /// Seconds left, rounded to whole seconds.
    /// </summary>
    public long surplusTimeRound
    {
        get
        {
            return (long)Math.Round(Math.Max(0f, m_time - m_passTime));
        }
    }

    public TimeEvent SetIntervalTime(float interval, Action<TimeEvent> onInterval = null)
    {
        m_interval = interval;
        m_onInterval = onInterval;
        return this;
    }

    public TimeEvent OnUpdate(Action<TimeEvent> onUpdate)
    {
        m_onUpdate += onUpdate;
        return this;
    }

    public TimeEvent OnComplete(Action onComplete)
    {
        m_onComplete += onComplete;
        return this;
    }

    public TimeEvent Start()
    {
        m_passTime = 0f;
        m_nextTime = m_interval;
        m_lastRealTime = Time.realtimeSinceStartup;
        m_running = true;
        SmartTimer.instance.Add(this);
        Tick();
        return this;
    }

    public void Reset()
    {
        m_running = false;
        SmartTimer.instance.Remove(this);
    }

    /// <summary>
    /// One frame of SmartTimer.
    /// </summary>
    internal void Update()
    {
        if (!m_running)
        {
            return;
        }
        if (m_type == TimeEventType.Time)
        {
            m_passTime += Time.deltaTime;
        }
        else
        {
            float now = Time.realtimeSinceStartup;
            m_passTime += now - m_lastRealTime;
            m_lastRealTime = now;
        }

        if (m_passTime >= m_time)
        {
            m_passTime = m_time;
            m_running = false;
            SmartTimer.instance.Remove(this);
            Tick();
            if (m_onComplete != null)
            {
                m_onComplete();
            }
            return;
        }
        if (m_interval > 0f && m_passTime >= m_nextTime)
        {
            while (m_nextTime <= m_passTime)
            {
                m_nextTime += m_interval;
            }
            Tick();
        }
    }

    private void Tick()
    {
        if (m_onInterval != null)
        {
            m_onInterval(this);
        }
        if (m_onUpdate != null)
        {
            m_onUpdate(this);
        }
    }
}
