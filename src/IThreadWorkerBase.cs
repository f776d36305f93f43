using System.Threading;
using UnityCommon.DebugTools;

public abstract class IThreadWorkerBase
{


    public volatile bool m_shouldStop = false;

    protected int m_sleepTime = 90;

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
            Work();
            Thread.Sleep(m_sleepTime);
        }
       
    }

    /// <summary>
    /// 让线程停止工作
    /// </summary>
    public void Stop()
    {
        // UnInit runs at once on the caller's thread and may overlap a Work call still in
        // progress.
        m_shouldStop = true;
        UnInit();
    }

    

}
