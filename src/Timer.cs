using System;

/// <summary>
/// Calls callback every interval seconds for duration seconds, then over; a TimeTaskManager task
/// (so it runs on the fixed step). Destroy stops it.
/// </summary>
public class Timer
{
    private TimeTask m_task;

    public Timer(float interval, float duration, Action callback, Action over = null)
    {
        m_task = TimeTaskManager.instance.AddTask((o) => { callback(); }, duration, interval, over);
    }

    public void Destroy()
    {
        TimeTaskManager.instance.RemoveTask(m_task);
    }
}
