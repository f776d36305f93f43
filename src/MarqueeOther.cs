/*
 * Shows the second message queue of MarqueeData one message at a time in a single label. Flush
 * starts a cycle only when messages are waiting and no delay task is set. Next then pops a new
 * message each time its delay ends; when the queue is empty it clears m_delay and starts a fade
 * driven by m_timeCount.
 */
using UnityEngine;

public class MarqueeOther : MonoBehaviour
{
    [SerializeField]
    private UISprite m_background;

    [SerializeField]
    private UILabel m_label;

    private TimeTask m_delay;

    private TimeTask m_fadeOut;

    private TimeCounter m_timeCount;

    /// <summary>
    /// 不能实例化从c#loadprefab来的对象
    /// 这里拆开，减少耦合性
    /// </summary>
    private void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.BLL_UI_MarqueeOtherFlush, Flush);
        m_timeCount = new TimeCounter();
    }

    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.BLL_UI_MarqueeOtherFlush, Flush);
        if (m_delay != null)
        {
            TimeTaskManager.instance.RemoveTask(m_delay);
            m_delay = null;
        }
        if (m_fadeOut != null)
        {
            TimeTaskManager.instance.RemoveTask(m_fadeOut);
            m_fadeOut = null;
        }
    }

    private void Flush()
    {
        // A non-null m_delay means a cycle is already running, and that cycle's Next picks up
        // newly pushed messages, so no second start is needed.
        if (MarqueeData.instance.OtherCount > 0 && m_delay == null)
        {
            // pop 游戏界面信息
            Pop();

            // 添加delay任务
            m_delay = TimeTaskManager.instance.AddTask(Next, 2f);

            // 关闭其他在播放的渐消任务
            if (m_fadeOut != null)
            {
                // A new cycle cancels any fade still running before it restores full alpha.
                TimeTaskManager.instance.RemoveTask(m_fadeOut);
                m_fadeOut = null;
            }

            // 激活
            m_label.alpha = 1f;
            m_background.alpha = 1f;
        }
    }

    /// <summary>
    /// 完成了一个2s的delay
    /// </summary>
    private void Next(object o)
    {
        // 是否存在下一个显示任务
        if (MarqueeData.instance.OtherCount > 0)
        {
            // 清除当前显示
            Pop();

            // 添加这个待执行的任务
            m_delay = TimeTaskManager.instance.AddTask(Next, 2f);
        }
        else
        {
            // Clearing m_delay lets the next Flush start a new cycle, which also cancels this
            // fade.
            m_delay = null;
            m_fadeOut = TimeTaskManager.instance.AddTask(FadeOut, 1f, 0.033f);
            m_timeCount.ResetCounter();
        }

    }

    /// <summary>
    /// 弹出来一个信息
    /// </summary>
    private void Pop()
    {
        m_label.text = MarqueeData.instance.PopOtherData();
    }

    /// <summary>
    /// 渐隐
    /// </summary>
    private void FadeOut(object o)
    {
        // Alpha falls as the counter's elapsed time grows, and it is clamped at 0 so it never goes
        // negative.
        float temp = 1f - m_timeCount.GetPassTime();
        if (temp < 0f)
            temp = 0f;
        m_label.alpha = temp;
        m_background.alpha = temp;
    }
}
