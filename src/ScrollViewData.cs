using UnityEngine;

/// <summary>
/// 拉回控制
/// </summary>
public class ScrollViewData
{
    // 初始化时的position
    private Vector3 m_position = Vector3.zero;
    // 初始化时的offset
    private Vector2 m_offset = Vector2.zero;
    // 拉回时，是否锁住界面
    private bool m_lockScreen = true;
    /// <summary>
    /// 初始化时的position
    /// </summary>
    public Vector3 position
    {
        get { return m_position; }
        set { m_position = value; }
    }
    /// <summary>
    /// 初始化时的offset
    /// </summary>
    public Vector2 offset
    {
        get { return m_offset; }
        set { m_offset = value; }
    }
    /// <summary>
    /// 拉回时，是否锁住界面
    /// </summary>
    public bool lockScreen
    {
        get { return m_lockScreen; }
        set { m_lockScreen = value; }
    }
}
