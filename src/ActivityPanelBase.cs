using UnityEngine;

/// <summary>
/// 活动面板基类
/// </summary>
public class ActivityPanelBase : MonoBehaviour
{
    [SerializeField]
    protected UILabel m_activityTimeTitle;
    [SerializeField]
    protected UILabel m_activityTimeContent;            // 活动时间
    [SerializeField]
    protected UILabel m_activityExplainTitle;
    [SerializeField]
    protected UILabel m_activityExplainContent;         // 活动说明
    [SerializeField]
    protected ActivityPanel_Type m_panelType;
    /// <summary>
    /// 活动Id
    /// </summary>
    public virtual int activityId
    {
        get { return 0; }
    }
    /// <summary>
    /// 活动面板类型,唯一性
    /// </summary>
    public virtual ActivityPanel_Type panelType
    {
        get { return m_panelType; }
    }

    /// <summary>
    /// 初始化静态数据
    /// </summary>
    protected virtual void Start()
    {
        if (m_activityTimeTitle != null)
        {
            m_activityTimeTitle.text = Helpers.Language(730007);
        }
        if (m_activityExplainTitle != null)
        {
            m_activityExplainTitle.text = Helpers.Language(730008);
        }
    }
        
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="data"></param>
    public virtual void Init(ActivityDataBase data)
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 未初始化
    /// </summary>
    public virtual void UnInit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 打开活动
    /// </summary>
    public virtual void Open()
    {

    }

    /// <summary>
    /// 关闭活动
    /// </summary>
    public virtual void Close()
    {

    }

    /// <summary>
    /// 活动状态改变
    /// </summary>
    public virtual void StateChange()
    {

    }

    /// <summary>
    /// 领取成功
    /// </summary>
    public virtual void ReceivePrizeSuccess(int prizeIndex)
    {

    }

    /// <summary>
    /// 领取失败
    /// </summary>
    public virtual void ReceivePrizeFail(int prizeIndex)
    {

    }

    /// <summary>
    /// 奖励刷新
    /// </summary>
    public virtual void PrizeRefresh(int prizeIndex)
    {

    }
}
