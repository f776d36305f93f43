using System.Threading;
using UnityCommon.DebugTools;

public abstract class IThreadWorkerBase
{


    public volatile bool m_shouldStop = false;

    protected int m_sleepTime = 90;

    private readonly object m_workLock = new object();

    public abstract void Init();
    public abstract void Work();
    public abstract void UnInit();

    /// <summary>
    /// 构造函数
    /// </summary>
    protected IThreadWorkerBase()
    {

    }

    /// <summary>
    /// 让线程开始工作
    /// </summary>
    public void Run()
    {
        // Calls Work, then sleeps m_sleepTime ms, until m_shouldStop is set. It is volatile so
        // this loop sees the change.
        while (!m_shouldStop)
        {
            lock (m_workLock)
            {
                if (m_shouldStop)
                    break;
                Work();
            }
            Thread.Sleep(m_sleepTime);
        }
       
    }

    /// <summary>
    /// 让线程停止工作
    /// </summary>
    public void Stop()
    {
        // UnInit runs on the caller's thread once any Work call still in progress has
        // finished.
        m_shouldStop = true;
        UnInitAfterWork();
    }

    /// <summary>
    /// UnInit without stopping the thread, once any Work call still in progress has finished.
    /// </summary>
    public void UnInitAfterWork()
    {
        lock (m_workLock)
        {
            UnInit();
        }
    }

    

}
