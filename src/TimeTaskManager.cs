using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timed tasks, run by Game.FixedUpdate: each Update moves every task on by one fixed step
/// (Time.fixedDeltaTime) and calls what is due, in the order the tasks were added. A time counts
/// as reached when it is passed or within a ten-thousandth of a second of it, so that a 0.1 s task
/// at 0.02 s steps runs on the fifth Update. A task added during an Update starts with the next
/// one. A removed task is never called again, even within the Update that removes it.
/// </summary>
public class TimeTaskManager : SingleInstance.SingleInstance<TimeTaskManager>
{
    private const double EPSILON = 0.0001;

    private List<TimeTask> m_tasks = new List<TimeTask>();

    /// <summary>
    /// fun(param) once, time seconds from now.
    /// </summary>
    public TimeTask AddTask(TimeTask.TimeTaskFun fun, float time, System.Object param = null)
    {
        return Add(new TimeTask(fun, time, 0f, null, param));
    }

    /// <summary>
    /// fun(param) every interval seconds for time seconds, then over().
    /// </summary>
    public TimeTask AddTask(TimeTask.TimeTaskFun fun, float time, float interval, Action over = null, System.Object param = null)
    {
        return Add(new TimeTask(fun, time, interval, over, param));
    }

    /// <summary>
    /// Null, or a task that has ended or was removed already, is ignored.
    /// </summary>
    public void RemoveTask(TimeTask task)
    {
        m_tasks.Remove(task);
    }

    public void Update()
    {
        float step = Time.fixedDeltaTime;
        TimeTask[] tasks = m_tasks.ToArray();
        for (int i = 0; i < tasks.Length; ++i)
        {
            TimeTask task = tasks[i];
            if (!m_tasks.Contains(task))
            {
                continue;
            }
            task.m_passTime += step;

            if (task.m_interval <= 0f)
            {
                if (task.m_passTime + EPSILON >= task.m_time)
                {
                    m_tasks.Remove(task);
                    task.m_fun(task.m_param);
                }
                continue;
            }

            while (task.m_nextTime <= task.m_time && task.m_passTime + EPSILON >= task.m_nextTime && m_tasks.Contains(task))
            {
                task.m_nextTime += task.m_interval;
                task.m_fun(task.m_param);
            }
            if (task.m_passTime + EPSILON >= task.m_time && m_tasks.Contains(task))
            {
                m_tasks.Remove(task);
                if (task.m_over != null)
                {
                    task.m_over();
                }
            }
        }
    }

    private TimeTask Add(TimeTask task)
    {
        m_tasks.Add(task);
        return task;
    }
}
