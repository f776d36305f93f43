/*
 * Scrolls queued text messages from right to left across a background strip, using a fixed pool of
 * UILabel children. The BLL_UI_MarqueeFlush event calls Flush, which pops strings from MarqueeData
 * into free labels. Each label is placed behind the last moving one, and a timed task moves it
 * left until it has crossed the strip, then returns it to the pool and runs Flush again. When the
 * queue and the moving labels are both empty, FadeOut waits and then fades the background; m_sleep
 * marks that state so the next Flush can restore it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Marquee : MonoBehaviour
{
    [SerializeField]
    /// <summary>
    /// 自动子控制器
    /// </summary>
    private UITableSort m_tableSort;

    /// <summary>
    /// 背景底板
    /// </summary>
    [SerializeField]
    private UISprite m_background;

    /// <summary>
    /// 可用的UILabel
    /// 这个列表保存着可以使用的UILabel支持池化，需要优化的时候，可以考虑合并成一个列表
    /// </summary>
    private List<UILabel> m_canUseList;

    /// <summary>
    /// 使用中的UILabel
    /// 这个列表保存着使用后的UILabel
    /// </summary>
    private List<UILabel> m_useList;

    /// <summary>
    /// 时间任务表
    /// </summary>
    private List<TimeTask> m_timeTaskList;

    /// <summary>
    /// Delay任务
    /// </summary>
    private TimeTask m_delay;

    /// <summary>
    /// 渐隐任务
    /// </summary>
    private TimeTask m_fadeOut;

    /// <summary>
    /// 速度
    /// </summary>
    [SerializeField]
    [Range(0.0001f, 10000f)]
    private float m_speed = 128;

    /// <summary>
    /// UILabel之间的隔离
    /// </summary>
    [SerializeField]
    [Range(0f, 10000f)]
    private float m_padding = 128f;

    /// <summary>
    /// 置睡
    /// 已经没有东西需要显示，可以开始置睡了
    /// </summary>
    private bool m_sleep = true;

    /// <summary>
    /// 这里不能实例化从c#引擎加载的prefab,加载的prefab已经有实例
    /// 这部分拆开，进行逻辑上的分割
    /// </summary>
    private void Awake()
    {
        // The list overload of GetComponentsInChildren skips inactive objects, so only labels
        // active at Awake enter the pool, and the pool size caps how many messages move at once.
        m_canUseList = new List<UILabel>(m_tableSort.transform.childCount);
        m_useList = new List<UILabel>(m_tableSort.transform.childCount);
        m_timeTaskList = new List<TimeTask>();
        m_tableSort.GetComponentsInChildren(m_canUseList);

        UIEventManager.instance.AddEvent(UIEventEnum.BLL_UI_MarqueeFlush, Flush);
    }

    /// <summary>
    /// 清理
    /// </summary>
    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.BLL_UI_MarqueeFlush, Flush);

        for (int i = 0; i < m_timeTaskList.Count; i++)
        {
            TimeTaskManager.instance.RemoveTask(m_timeTaskList[i]);
        }

        m_timeTaskList.Clear();

        TimeTaskManager.instance.RemoveTask(m_delay);
        TimeTaskManager.instance.RemoveTask(m_fadeOut);
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void Flush()
    {
        /// 这里允许在本帧动态修改这两个状态
        /// 可以添加的情况：没有显示完的文字，需要添添加进去
        if (m_canUseList.Count > 0 && MarqueeData.instance.Count > 0)
        {
            // Coming back from the faded state: the background is made fully visible again and the
            // pending delay and fade tasks are handed to RemoveTask before they can lower the
            // alpha further.
            if (m_sleep)
            {
                m_background.alpha = 1f;
                m_sleep = false;
                TimeTaskManager.instance.RemoveTask(m_delay);
                TimeTaskManager.instance.RemoveTask(m_fadeOut);
            }

            // 这个对象过会就不是空出的对象了
            var label = m_canUseList[0];

            label.text = MarqueeData.instance.Pop();

            // 前面没有标签，那么就直接放在居中位置就好
            if (m_useList.Count == 0)
            {
                // This places the label just past the strip's right edge. With both centred on one
                // origin, a 200-wide label on a 600-wide background sits at x = (200 + 600) / 2 =
                // 400, so its left edge is at 300.
                label.transform.localPosition = new Vector3((label.width + m_background.width) * 0.5f, 0, 0);
            }
            else
            {
                float x = m_useList[m_useList.Count - 1].transform.localPosition.x + (m_useList[m_useList.Count - 1].width + label.width) * 0.5f + m_padding;
                // The new label goes m_padding beyond the previous one, but never nearer than the
                // entry point. Example: previous at x = 250 with width 200, new width 100, padding
                // 128 and background 600 give 250 + 150 + 128 = 528, which beats (100 + 600) / 2 =
                // 350, so 528 is used.
                label.transform.localPosition = new Vector3(x > (label.width + m_background.width) * 0.5f ? x : (label.width + m_background.width) * 0.5f, 0, 0);
            }
            label.gameObject.SetActive(true);

            m_canUseList.RemoveAt(0);
            m_useList.Add(label);

            //显示速度
            float time = (label.transform.localPosition.x + (label.width + m_background.width) * 0.5f) / m_speed;

            // 加载移动组件
            m_timeTaskList.Add(TimeTaskManager.instance.AddTask((f) =>
            {
                // Each 0.02-second step moves m_speed * 0.02, which is m_speed units per second.
                // The task lasts for the distance to x = -(label.width + background.width) / 2
                // divided by m_speed, for example (400 + 400) / 128 = 6.25 s.
                label.transform.localPosition -= new Vector3(m_speed * 0.02f, 0, 0);
            },
            time,
            0.02f,
            () =>
            {
                // Index 0 is this label's task. Each new label starts with its right edge behind
                // the previous one's and all labels move at the same speed, so tasks finish in the
                // order they were added, matching the order of m_useList.
                TimeTaskManager.instance.RemoveTask(m_timeTaskList[0]);
                m_timeTaskList.RemoveAt(0);
                label.gameObject.SetActive(false);
                m_canUseList.Add(label);
                m_useList.RemoveAt(0);

                //中断后追加执行
                if (MarqueeData.instance.Count > 0)
                {
                    Flush();
                }
                else if (m_useList.Count == 0)
                {
                    //显示最后一个显示完毕后，为空就渐消背景，否则进入睡眠状态，等待唤醒
                    FadeOut();
                }
            }));

            // This fills the next free label at once. The recursion stops when the pool or the
            // queue is empty, so a single event can start several labels.
            Flush();
        }
    }

    /// <summary>
    /// 渐隐消失
    /// </summary>
    private void FadeOut()
    {
        m_sleep = true;
        m_delay = TimeTaskManager.instance.AddTask((f) => { }, 1f, 1f, () =>
        {
            //delay任务只是做等待，渐隐逻辑单独写
            m_fadeOut = TimeTaskManager.instance.AddTask((f) =>
            {
                // 150 steps of 0.02 / 3 over 3 seconds take alpha from 1 to 0. The completion sets
                // 0 exactly to absorb rounding; the 1-second task before this one only waits.
                m_background.alpha -= 0.02f / 3.0f;
            }, 3f, 0.02f, 
            ()=>{ 
                /// 停止渐隐，主要是考虑到刷新的跳跃性
                TimeTaskManager.instance.RemoveTask(m_delay);
                TimeTaskManager.instance.RemoveTask(m_fadeOut);
                m_background.alpha = 0;
            });
        });
    }
}
