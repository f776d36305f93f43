/*
 * Shows a waiting spinner. HoldOn starts hidden after a reset and appears once more than 0.3 has
 * passed on Helpers.time. It then turns the object one step per interval. When the wait exceeds
 * m_waitTime, it closes the hold-on through NetworkHelper and runs the timeout action, or opens a
 * common hint if there is none. UIHoldOn resets the spinner on each Show, so every display starts
 * a fresh delay.
 */
using System;
using UnityEngine;

public class HoldOn : MonoBehaviour
{
    [SerializeField]
    private float m_speed = 45;
    [Tooltip("每次时间")]
    [SerializeField]
    [UnityEngine.Range(0.01f, 3f)]
    private float m_intervalTime = 0.1f;
    [Tooltip("旋转对象")]
    [SerializeField]
    private Transform m_tf;
    [SerializeField]
    private GameObject m_label;
    private float m_latestTime;
    private float m_delayTime = 0.1f;
    private float m_waitTime = 8f;
    private float m_time;
    private bool m_isDelayEnd;
    private bool m_timeout;
    private Action m_onTimeAction;
    /// <summary>
    /// Last HoldOn to run Awake; SafeReset does nothing when none exists.
    /// </summary>
    private static HoldOn g_this;

    private void Awake()
    {
        g_this = this;
    }

    public static void SafeReset()
    {
        if (g_this != null)
        {
            g_this.Reset();
        }
    }

    public void SetAction(Action action)
    {
        m_onTimeAction = action;
    }

    public void SetTime(float time)
    {
        m_waitTime = time;
    }

    /// <summary>
    /// Also clears the timeout action and restores the 8 wait, so SetAction and SetTime take effect
    /// only if called after the panel is shown.
    /// </summary>
    private void Reset()
    {
        m_time = m_delayTime = Helpers.time;
        m_isDelayEnd = false;
        m_tf.gameObject.SetActive(false);
        m_label.SetActive(false);
        m_onTimeAction = null;
        m_waitTime = 8f;
    }

    private void FixedUpdate()
    {
        float time = Helpers.time;

        // Reset stamps m_delayTime with the current time; the spinner appears after a 0.3 gap, and
        // m_time starts the wait from that moment.
        if (!m_isDelayEnd && time - m_delayTime > 0.3f)
        {
            m_tf.localRotation = Quaternion.identity;
            m_time = m_latestTime = Helpers.time;
            m_timeout = true;
            m_tf.gameObject.SetActive(true);
            m_label.SetActive(true);
            m_isDelayEnd = true;
        }

        // At most one step per FixedUpdate: with speed 45 and interval 0.1 the object turns 45
        // degrees about every 0.1.
        if (m_isDelayEnd && time - m_latestTime >= m_intervalTime)
        {
            m_tf.Rotate(Vector3.back * m_speed);
            m_latestTime += m_intervalTime;
            // With the default wait of 8 the timeout fires about 8.3 after the reset.
            if (time - m_time > m_waitTime && m_timeout)
            {
                NetworkHelper.CloseHoldOn();
                if (m_onTimeAction != null)
                {
                    m_onTimeAction();
                }
                else
                {
                    NetworkHelper.OpenCommonHint(LanguageManager.instance.GetValueById(404023), false);
                }
                m_timeout = m_isDelayEnd = false;
            }
        }
    }
}

/// <summary>
/// 由于心跳包开关backgroung显示 ,并设置相对应状态,所以开关请使用Handle.dll中的NetworkHelper.cs
/// </summary>
public class UIHoldOn : UIPanelBase<UIPanelControl, UIDataInfoBase>
{
    private const string Name = "HoldOn";

    private void Start()
    {
        name = UIHoldOn.Name;
        InitResource(name, null);
    }

    public override void Show()
    {
        base.Show();
        // Reset after base.Show so each showing hides the spinner again and restarts the delay and
        // wait.
        HoldOn.SafeReset();
    }
}
