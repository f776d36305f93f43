using UnityEngine;
using System;

/// <summary>
/// 扫荡.
/// </summary>
public class Sweeps : MonoBehaviour
{
    /// <summary> 背景文本. </summary>
    [SerializeField] private UILabel m_label;

    /// <summary> 文本. </summary>
    [SerializeField] private UILabel m_text;

    /// <summary> 网格. </summary>
    [SerializeField] private UIGrid m_grid;

    /// <summary> 道具. </summary>
    [SerializeField] private Prop[] m_prop;

    /// <summary> 启动. </summary>
    private void Start()
    {
        m_text.text = Helpers.Language(400026);
    }

    /// <summary> 初始化. </summary>
    /// <param name="data"> 轮回数据. </param>
    public void Init(EndlessPurgatoryData data)
    {
        // The copy name is a language key.
        m_label.text = Helpers.Language(data.copy.m_name);

        // Rewards beyond the slot count are not shown.
        for (var i = 0; i < m_prop.Length; i++)
        {
            if (i < data.prop.Count)
            {
                m_prop[i].Set(data.prop[i]);
            }
            else
            {
                m_prop[i].Reset();
            }
        }

        // Activates before repositioning so the grid lays out the visible items.
        this.gameObject.SetActive(true);
        m_grid.Reposition();
    }

    /// <summary> 重置. </summary>
    public void Reset()
    {
        // Hides this entry; the rewards are left as they were and are refilled by the next Init.
        this.gameObject.SetActive(false);
    }
}
