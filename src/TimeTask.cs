using System;

/// <summary>
/// A task of TimeTaskManager. Without an interval, m_fun(m_param) is called once, when m_time
/// seconds have passed. With an interval, m_fun(m_param) is called each time another interval
/// has passed, as long as that is not later than m_time; when m_time has passed, m_over is called
/// and the task ends.
/// </summary>
public class TimeTask
{
    public delegate void TimeTaskFun(System.Object param);

    internal TimeTaskFun m_fun;

    internal float m_time;

    internal float m_interval;

    internal Action m_over;

    internal System.Object m_param;

    /// <summary>
    /// Seconds passed since the task was added.
    /// </summary>
    internal double m_passTime = 0;

    /// <summary>
    /// Time of the next interval call.
    /// </summary>
    internal double m_nextTime = 0;

    internal TimeTask(TimeTaskFun fun, float time, float interval, Action over, System.Object param)
    {
        m_fun = fun;
        m_time = time;
        m_interval = interval;
        m_over = over;
        m_param = param;
        m_nextTime = interval;
    }

    /// <summary>
    /// Seconds passed since the task was added (it stops growing when the task ends).
    /// </summary>
    public float GetPassTime()
    {
        return (float)m_passTime;
    }

    /// <summary>
    /// The part of the task's time that has passed: 0 at the start, 1 at the end.
    /// </summary>
    public float GetToGetherPer()
    {
        return (float)(m_passTime / m_time);
    }

    /// <summary>
    /// Seconds left of the task's time.
    /// </summary>
    public float GetRemainingTime()
    {
        return m_time - (float)m_passTime;
    }
}
