/*
 * Plays back a list of sweep results on a fixed set of Sweeps slots. Init, raised through the
 * PurgatorySweepsInit event, starts a coroutine that reveals EndlessPurgatoryManager.sweeps one
 * entry at a time and waits m_duration between entries, and the button closes the panel.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SingleInstance;

/// <summary>
/// 轮回扫荡.
/// </summary>
public class PurgatorySweeps : MonoBehaviour
{
    /// <summary> 背景文本. </summary>
    [SerializeField] private UILabel m_label;

    /// <summary> 过渡时间. </summary>
    [UnityEngine.Range(0.1f, 10)]
    [SerializeField] private float m_duration;

    /// <summary> 扫荡. </summary>
    [SerializeField] private Sweeps[] m_sweeps;

    /// <summary> 启动. </summary>
    private void Awake()
    {
        UIEventManager.instance.AddEvent(UIEventEnum.PurgatorySweepsInit, Init);
    }

    /// <summary> 初始化. </summary>
    private void Start()
    {
        m_label.text = Helpers.Language(400024);
    }

    /// <summary> 结束. </summary>
    private void OnDestroy()
    {
        UIEventManager.instance.RemoveEvent(UIEventEnum.PurgatorySweepsInit, Init);
    }

    /// <summary> 初始化. </summary>
    private void Init()
    {
        StartCoroutine("CoroutineInit");
    }

    /// <summary> 过渡初始化. </summary>
    private IEnumerator CoroutineInit()
    {
        var _sweeps = EndlessPurgatoryManager.instance.sweeps;
        var _temp = new List<EndlessPurgatoryData>();

        // A sliding window keeps only the latest m_sweeps.Length entries: with 3 slots and 5
        // entries, after the fourth entry the window holds indices 1 to 3, with the oldest in slot
        // 0. Each step rewrites every slot and resets the unused ones.
        for (var i = 0; i < _sweeps.Count; i++)
        {
            _temp.Add(_sweeps[i]);

            if (_temp.Count > m_sweeps.Length)
            {
                _temp.RemoveAt(0);
            }

            for (var j = 0; j < m_sweeps.Length; j++)
            {
                if (j < _temp.Count)
                {
                    m_sweeps[j].Init(_temp[j]);
                }
                else
                {
                    m_sweeps[j].Reset();
                }
            }

            // The wait follows every entry, including the last, while an empty list ends the
            // coroutine at once.
            yield return new WaitForSeconds(m_duration);
        }
    }

    /// <summary> 点中. </summary>
    public void ButtonOnClick()
    {
        UIManager.instance.CloseUI<UIPurgatorySweeps>(PanelShowStyle.Nomal);
    }
}
