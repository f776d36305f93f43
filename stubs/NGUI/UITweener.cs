// Stands in for NGUI 3's UITweener: the base of the tweens. Each Update moves the factor by
// Time.deltaTime / duration; a Once tween stops at its end, disables itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    /// <summary>
    /// NGUI's easing curve (an AnimationCurve there, which the engine stand-in lacks); kept for
    /// copying between tweens only, the shape is not applied.
    /// </summary>
    public object animationCurve;
    public float delay = 0f;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    /// <summary>
    /// NGUI's older way to name a method to call on finishing (with an event receiver); kept only.
    /// </summary>
    public string callWhenFinished;

    [System.NonSerialized]
    private bool m_started = false;
    [System.NonSerialized]
    private float m_startTime = 0f;
    [System.NonSerialized]
    private float m_factor = 0f;
    [System.NonSerialized]
    private float m_direction = 1f;

    /// <summary>
    /// Replaces the onFinished list with the one callback.
    /// </summary>
    public void SetOnFinished(EventDelegate.Callback del)
    {
        onFinished.Clear();
        onFinished.Add(new EventDelegate(del));
    }

    public void Play()
    {
        Play(true);
    }

    public void Play(bool forward)
    {
        m_direction = forward ? 1f : -1f;
        enabled = true;
        Update();
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>
    /// Back to the start of the current direction (from when forward, to when reversed), applied at
    /// once; the delay counts again.
    /// </summary>
    public void ResetToBeginning()
    {
        m_started = false;
        m_factor = m_direction < 0f ? 1f : 0f;
        Sample(m_factor);
    }

    /// <summary>
    /// The tween of type T on go (added if missing), set to play once forward from the start over
    /// duration seconds.
    /// </summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.m_started = false;
        comp.m_factor = 0f;
        comp.m_direction = 1f;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }

    protected abstract void OnUpdate(float factor);

    private void Update()
    {
        float time = Time.time;
        if (!m_started)
        {
            m_started = true;
            m_startTime = time + delay;
        }
        if (time < m_startTime)
        {
            return;
        }
        float step = duration > 0f ? Time.deltaTime / duration : 1000f;
        m_factor += step * m_direction;
        if (style == Style.Loop)
        {
            if (m_factor > 1f)
            {
                m_factor -= (float)System.Math.Floor(m_factor);
            }
            else if (m_factor < 0f)
            {
                m_factor -= (float)System.Math.Floor(m_factor);
            }
        }
        else if (style == Style.PingPong)
        {
            if (m_factor > 1f)
            {
                m_factor = 1f - (m_factor - (float)System.Math.Floor(m_factor));
                m_direction = -m_direction;
            }
            else if (m_factor < 0f)
            {
                m_factor = -m_factor;
                m_factor -= (float)System.Math.Floor(m_factor);
                m_direction = -m_direction;
            }
        }
        if (style == Style.Once && (duration == 0f || m_factor > 1f || m_factor < 0f))
        {
            m_factor = NGUIMath.Clamp01(m_factor);
            Sample(m_factor);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else
        {
            Sample(m_factor);
        }
    }

    private void Sample(float factor)
    {
        float val = NGUIMath.Clamp01(factor);
        const float pi2 = Mathf.PI * 2f;
        switch (method)
        {
            case Method.EaseIn:
                val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
                break;
            case Method.EaseOut:
                val = Mathf.Sin(0.5f * Mathf.PI * val);
                break;
            case Method.EaseInOut:
                val = val - Mathf.Sin(val * pi2) / pi2;
                break;
        }
        OnUpdate(val);
    }
}
