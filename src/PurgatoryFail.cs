using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SingleInstance;
using RoleAutoAction;

/// <summary>
/// 轮回失败.
/// </summary>
public class PurgatoryFail : MonoBehaviour
{
    /// <summary> 离开文本. </summary>
    [SerializeField] private UILabel m_text;

    /// <summary> 背景文本. </summary>
    [SerializeField] private UILabel m_label;

    /// <summary> 过渡1. </summary>
    [SerializeField] private Transform m_tween1;

    /// <summary> 坐标1. </summary>
    [SerializeField] private Vector3 m_position1;

    /// <summary> 过渡2. </summary>
    [SerializeField] private Transform m_tween2;

    /// <summary> 坐标2. </summary>
    [SerializeField] private Vector3 m_position2;

    /// <summary> 过渡时间. </summary>
    [UnityEngine.Range(0.1f, 3)]
    [SerializeField] private float m_duration;

    /// <summary> 时间. </summary>
    private float m_time;

    /// <summary> 启动. </summary>
    private void Awake()
    {
        // Subscribes in Awake so Init is registered before the panel wrapper raises the init event
        // after loading; OnDestroy removes it again.
        UIEventManager.instance.AddEvent(UIEventEnum.PurgatoryFailInit, Init);
    }

    /// <summary> 初始化. </summary>
    private void Start()
    {
        m_label.text = Helpers.Language(70342);
    }

    /// <summary> 结束. </summary>
    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.PurgatoryFailInit, Init);
    }

    /// <summary> 初始化. </summary>
    [ContextMenu("Execute")]
    private void Init()
    {
        AudioPlayHelper.PlaySFX(3402);
        AutoRealize.instance.BeginAutoFight(false, 15f);
        // Started by string name, so the method name must stay ChangePosition.
        StartCoroutine("ChangePosition");
        // Marks the start of the ten-second countdown read by Update.
        m_time = Time.realtimeSinceStartup;
    }

    /// <summary> 转换位置. </summary>
    private IEnumerator ChangePosition()
    {
        float _duration = 0;

        // Both tweens start offset by their full configured position and slide back toward zero.
        m_tween1.localPosition = m_position1;
        m_tween2.localPosition = m_position2;

        do
        {
            // Each step waits 0.025 s but moves by the last frame's deltaTime, so the slide only
            // roughly matches m_duration; the final snap to zero covers the gap.
            yield return new WaitForSeconds(0.025f);
            float _delta = Time.deltaTime;
            _duration += _delta;

            m_tween1.localPosition -= m_position1 * _delta / m_duration;
            m_tween2.localPosition -= m_position2 * _delta / m_duration;
        } while (_duration < m_duration);

        // Forces the exact resting position whatever error the steps added up.
        m_tween1.localPosition = Vector3.zero;
        m_tween2.localPosition = Vector3.zero;
    }

    /// <summary> 执行. </summary>
    private void Update()
    {
        // Seconds left, rounded up: 10 at the start and 0 during the tenth second. It reads -1
        // once more than ten seconds have passed, after the label has shown 0 for a full second.
        var _time = Mathf.CeilToInt(10 - (Time.realtimeSinceStartup - m_time));

        // Any value of -1 or below triggers leaving; LeaveOnClick closes this panel, so it normally
        // runs once.
        if (_time <= -1)
        {
            LeaveOnClick();
        }
        else
        {
            m_text.text = _time.ToString();
        }
    }

    /// <summary> 离开. </summary>
    public void LeaveOnClick()
    {
        var _data = new ProtoNetWorkMessage.c2gs_pre_leave_copy_map();
        MapServer.instance.Send(_data, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_leave_copy_map);

        // The panel closes before the unload state is set, so nothing here runs after unloading
        // starts.
        UIManager.instance.CloseUI<UIPurgatoryFail>(PanelShowStyle.Nomal);

        // Any other result type sends the leave request but sets no unload state.
        switch (EndlessPurgatoryManager.instance.resultType)
        {
            case Purgatory_Type.Normal:
                EndlessPurgatoryManager.instance.SetMapLifecycle(MapLifecycle_Type.NoramlUnLoading);
                break;
            case Purgatory_Type.Team:
                EndlessPurgatoryManager.instance.SetMapLifecycle(MapLifecycle_Type.TeamUnLoading);
                break;
        }
    }
}
