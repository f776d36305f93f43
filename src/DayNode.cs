/*
 * Mall page for one tab that fills its item nodes and counts down to the end time held by
 * MallManager.
 */
using System;
using UnityEngine;

public class DayNode : MonoBehaviour
{
    [SerializeField]
    UIMallNode[] m_nodes;
    [SerializeField]
    UILabel m_label;
    DateTime m_dt;
    void Awake()
    {
        //活动计时
        m_dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // m_time is read as seconds after the Unix epoch, at 10,000,000 ticks per second.
        m_dt = m_dt.Add(new System.TimeSpan(MallManager.instance.m_time * 10000000L));
    }

    /// <summary>
    /// Nodes beyond the length of datas are hidden.
    /// </summary>
    public void SetMallData(MallData[] datas)
    {
        int length = m_nodes.Length;
        for (int i = 0; i < length; i++)
        {
            if (i < datas.Length)
            {
                m_nodes[i].SetMallData(datas[i]);
                m_nodes[i].gameObject.SetActive(true);
            }
            else
            {
                m_nodes[i].gameObject.SetActive(false);
            }
        }
    }

    void Update()
    {
        var dtLocal = m_dt.ToUniversalTime();
        var ts = dtLocal.Ticks - DateTime.Now.ToUniversalTime().Ticks;

        // Once the end time passes, the label stops updating and keeps its last text.
        if (ts > 0)
        {
            TimeSpan span = new TimeSpan(ts);
            string format = LanguageManager.instance.GetValueById(70135);
            m_label.text = string.Format(format, span.Days, span.Hours, span.Minutes);
        }
    }
}
