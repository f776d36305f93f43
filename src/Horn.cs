/*
 * Shows queued broadcast messages one at a time. HornData is a shared FIFO queue. Flush, triggered
 * by the BLL_UI_HornFlush event, pops one message, formats it (with a voice icon and duration for
 * voice messages) and schedules a completion task. That completion either chains to the next
 * queued message or starts a two-stage fade. UIHorn loads the widget resource and raises the flush
 * event once it exists.
 */
using UnityEngine;
using System.Collections.Generic;
using SingleInstance;

public class Horn : MonoBehaviour {

    [SerializeField]
    private UISprite m_background = null;
    [SerializeField]
    private UISprite m_sprite = null;
    [SerializeField]
    private UILabel m_horn = null;

    [SerializeField]
    private GameObject m_voice = null;
    [SerializeField]
    private UISprite m_voiceSprite = null;
    [SerializeField]
    private UILabel m_voiceTime = null;

    [SerializeField]
    private UILabel m_text = null;

    private TimeTask m_show;
    private TimeTask m_delay;
    private TimeTask m_fadeOut;

    /// <summary>
    /// m_sleep is true while the widgets are faded or fading, and m_active is true while a message
    /// is on screen. Together they decide whether Flush restores alpha and whether it may pop.
    /// </summary>
    private bool m_sleep = true;
    private bool m_active = false;

    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.BLL_UI_HornFlush, new System.Action(Flush));
    }

    /// <summary>
    /// Pending tasks are removed so their callbacks don't touch the widgets after destruction.
    /// </summary>
    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.BLL_UI_HornFlush, new System.Action(Flush));
        SingleInstance<TimeTaskManager>.instance.RemoveTask(m_show);
        SingleInstance<TimeTaskManager>.instance.RemoveTask(m_delay);
        SingleInstance<TimeTaskManager>.instance.RemoveTask(m_fadeOut);
    }

    private void Flush()
    {
        // Does nothing while a message is showing; the running display's completion pulls the next
        // message instead.
        if ( !m_active && SingleInstance<HornData>.instance.Count > 0 )
        {
            // A message that arrives during or after the fade restores full alpha. It also cancels
            // the pending fade tasks so they stop lowering it.
            if ( m_sleep )
            {
                m_background.alpha = 1f;
                m_sprite.alpha = 1f;
                m_horn.alpha = 1f;
                m_voiceSprite.alpha = 1f;
                m_voiceTime.alpha = 1f;
                m_sleep = false;

                SingleInstance<TimeTaskManager>.instance.RemoveTask(m_show);
                SingleInstance<TimeTaskManager>.instance.RemoveTask(m_delay);
                SingleInstance<TimeTaskManager>.instance.RemoveTask(m_fadeOut);
            }

            //喇叭和投降自定义
            SMSData messageInfo = SingleInstance<HornData>.instance.Pop();
            
            m_voice.SetActive(messageInfo.voice);
            // Voice messages show only the name. The icon is placed right after the text by
            // measuring m_text, which holds the same string. The length comes from the third
            // ','-part of the text, e.g. "a,b,12" shows "12s"; any other shape shows just "s".
            if (messageInfo.voice)
            {
                m_horn.text = string.Format(Helpers.Language(30117), messageInfo.name, string.Empty);

                m_text.text = m_horn.text;
                //插入语音图标
                m_voice.transform.localPosition = m_horn.transform.localPosition + Vector3.right * m_text.width;

                string[] strs = messageInfo.text.Split(',');
                m_voiceTime.text = string.Format("{0}s",(strs.Length == 3)? strs[2]:string.Empty);
            }
            else
            {
                m_horn.text = string.Format(Helpers.Language(30117), messageInfo.name, messageInfo.text);
            }

            //超时自动关闭
            m_active = true;
            // The per-tick action is empty; only the completion matters. It clears m_active, then
            // shows the next queued message or starts the fade.
            m_show = SingleInstance<TimeTaskManager>.instance.AddTask(
                (f) => { }
                , 3f, 3.1f, () =>
                {
                    SingleInstance<TimeTaskManager>.instance.RemoveTask(m_show);
                    m_active = false;
                    //关闭队列中的下一条或者关闭
                    if (SingleInstance<HornData>.instance.Count > 0)
                    {
                        Flush();
                    }
                    else 
                    {
                        FadeOut();
                    }
                }
            );
        }
    }

    private void FadeOut()
    {
        m_sleep = true;
        // Two-stage fade. The text and voice widgets drop 0.02 per tick, which takes 50 ticks from
        // 1 to 0. Their completion forces them to 0 and starts the background stage, which drops
        // 2/300 per tick, or 150 ticks. Each completion forces 0 in case the last tick stopped
        // short.
        m_delay = SingleInstance<TimeTaskManager>.instance.AddTask(
            (f) => 
            {
                m_horn.alpha -= 0.02f;
                m_voiceSprite.alpha -= 0.02f;
                m_voiceTime.alpha -= 0.02f;
            }
            , 1f, 0.02f, () => 
            {
                m_horn.alpha = 0f;
                m_voiceSprite.alpha = 0f;
                m_voiceTime.alpha = 0f;

                SingleInstance<TimeTaskManager>.instance.RemoveTask(m_delay);
                m_fadeOut = SingleInstance<TimeTaskManager>.instance.AddTask(
                    (f) => 
                    {
                        m_background.alpha -= 2 / 300f;
                        m_sprite.alpha -= 2 / 300f;
                    }
                    , 3f, 0.02f, () =>
                    {
                        SingleInstance<TimeTaskManager>.instance.RemoveTask(m_fadeOut);
                        m_background.alpha = 0f;
                        m_sprite.alpha = 0f;
                    }
                );
            }
        );
    }
}

/// <summary>
/// FIFO queue of pending messages. Push appends, and Pop takes from the front and returns null when
/// the queue is empty.
/// </summary>
public class HornData : SingleInstance<HornData>
{
    private List<SMSData> m_data;

    public HornData()
    {
        m_data = new List<SMSData>();
    }

    public int Count { get { return m_data.Count; } }

    public void Push(SMSData data)
    {
        m_data.Add(data);
    }

    public SMSData Pop()
    {
        SMSData data = null;
        if ( m_data.Count > 0 )
        {
            data = m_data[0];
            m_data.RemoveAt(0);
        }
        return data;
    }

    public void Clear()
    {
        m_data.Clear();
    }
}

public class UIHorn : UIPanelBase<UIPanelControl, UIDataInfoBase> {
	
	private const string Name = "Horn";

	// Use this for initialization
	void Start () {
		this.name = Name;
		InitResource(Name, InstantiateComplete);
	}

	/// <summary>
	/// Once the resource has loaded, raises the flush event so that messages queued before the
	/// widget existed get shown.
	/// </summary>
	private void InstantiateComplete(bool state)
	{
        if (state)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.BLL_UI_HornFlush);
        }
	}
}
