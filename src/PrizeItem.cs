/*
 * Generic base for activity prize rows: Init stores the activity data and prize data cast to the
 * row's own types, and UnInit hides the row.
 */
using UnityEngine;

/// <summary>
/// 奖励Item
/// </summary>
public class PrizeItem<T, U> : MonoBehaviour where T : ActivityDataBase where U : PrizeData
{
    protected T m_activityData;
    protected U m_data;

    /// <summary>
    /// 活动ID
    /// </summary>
    public int activityId { get { return m_activityData == null ? 0 : m_activityData.id; } }

    /// <summary>
    /// 奖励下标
    /// </summary>
    public int prizeIndex { get { return m_data == null ? 0 : m_data.prizeIndex; } }

    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void Init(ActivityDataBase activityData, PrizeData data)
    {
        // An object of another type becomes null here through the 'as' cast, and both ids then
        // read as 0.
        m_activityData = activityData as T;
        m_data = data as U;
    }

    /// <summary>
    /// 未初始化
    /// </summary>
    public virtual void UnInit()
    {
        gameObject.SetActive(false);
    }
}
