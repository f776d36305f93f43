/*
 * Holds client-side state for several reward activities, each a RewardUsualActivityDataBase
 * subclass that sets display flags in its constructor and reads the inherited prize list m_prize.
 * The title, upgrade and wing variants override RewardStateChange to mark the activity complete
 * and clear m_isShow once every prize is in the Yet state. The upgrade and wing variants also move
 * prizes from Not to Can at construction, comparing each prize condition with the player's level
 * or current wing quality. The expend, paycheck, turntable-count and ranking variants each add one
 * integer exposed through a read-write property.
 */
using System.Collections.Generic;

/// <summary>
/// 称号活动
/// </summary>
public class TitleActivityData : RewardUsualActivityDataBase
{
    /// <summary>
    /// Prizes keyed by their condition value, which Get looks up as a title id; filled once in the
    /// constructor.
    /// </summary>
    private Dictionary<int, PrizeData> m_dic;

    public TitleActivityData(ActivityDef def) : base(def)
    {
        m_isShow = true;

        m_dic = new Dictionary<int, PrizeData>();
        for (int i = 0; i < m_prize.Count; i++)
        {
            // On a duplicate condition the first prize keeps the key and an error is logged, so
            // later prizes with the same condition can't be reached through Get.
            if (!m_dic.ContainsKey(m_prize[i].condition))
            {
                m_dic.Add(m_prize[i].condition, m_prize[i]);
            }
            else
            {
                UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Data, "称号活动奖励的称号Id相同", true);
            }
        }
    }

    public PrizeData Get(int titleId)
    {
        // Returns null rather than throwing when no prize has this condition.
        return m_dic.ContainsKey(titleId) ? m_dic[titleId] : null;
    }

    protected override void RewardStateChange()
    {
        base.RewardStateChange();

        // Starts true and is cleared by the first prize not yet in the Yet state; with an empty
        // prize list the activity counts as complete and m_isShow is cleared.
        m_complete = true;

        for (int i = 0; i < m_prize.Count; i++)
        {
            if (m_prize[i].prizeState != ActivityPrizeState_Type.Yet)
            {
                m_complete = false;
                break;
            }
        }

        if (m_complete)
        {
            m_isShow = false;
        }
    }
}

/// <summary>
/// 累计消费有奖
/// </summary>
public class TotalExpendActivityData : RewardUsualActivityDataBase
{
    private int m_totalExpendNum = 0;

    public TotalExpendActivityData(ActivityDef def) : base(def)
    {
        m_isHaveCountdown = true;
        m_tips = true;
    }

    public int totalExpendNum
    {
        get { return m_totalExpendNum; }
        set { m_totalExpendNum = value; }
    }
}

/// <summary>
/// 累计充值有奖
/// </summary>
public class TotalPaycheckActivityData : RewardUsualActivityDataBase
{
    private int m_totalPaycheckNum = 0;

    public TotalPaycheckActivityData(ActivityDef def) : base(def)
    {
        m_isHaveCountdown = true;
        m_tips = true;
    }

    public int totalPaycheckNum
    {
        get { return m_totalPaycheckNum; }
        set { m_totalPaycheckNum = value; }
    }
}

/// <summary>
/// 抽奖次数活动
/// </summary>
public class TurntableCountActivityData : RewardUsualActivityDataBase
{
    private int m_count = 0;

    public TurntableCountActivityData(ActivityDef def) : base(def)
    {
        m_isHaveCountdown = true;
    }

    public int count
    {
        get { return m_count; }
        set { m_count = value; }
    }
}

/// <summary>
/// 抽奖排行活动
/// </summary>
public class TurntableRankingActivityData : RewardUsualActivityDataBase
{
    private int m_ranking = 0;

    public TurntableRankingActivityData(ActivityDef def) : base(def)
    {
        m_isHaveCountdown = true;
    }

    public int ranking
    {
        get { return m_ranking; }
        set { m_ranking = value; }
    }
}

/// <summary>
/// 升级活动
/// </summary>
public class UpgradeLevelActivityData : RewardUsualActivityDataBase
{
    public UpgradeLevelActivityData(ActivityDef def) : base(def)
    {
        m_isShow = true;

        // Promotion example: at player level 30, a Not prize with condition 25 becomes Can, while
        // one with condition 40 stays Not; prizes already Can or Yet are left alone.
        int level = Helpers.level;

        for (int i = 0; i < m_prize.Count; i++)
        {
            if (m_prize[i].prizeState == ActivityPrizeState_Type.Not &&
                m_prize[i].condition <= level)
            {
                RewardStateChange(m_prize[i].prizeIndex, ActivityPrizeState_Type.Can, true);
            }
        }
    }

    protected override void RewardStateChange()
    {
        base.RewardStateChange();

        // Same rule as the title activity: complete, with m_isShow cleared, only when every prize
        // is Yet.
        m_complete = true;

        for (int i = 0; i < m_prize.Count; i++)
        {
            if (m_prize[i].prizeState != ActivityPrizeState_Type.Yet)
            {
                m_complete = false;
                break;
            }
        }

        if (m_complete)
        {
            m_isShow = false;
        }
    }
}

/// <summary>
/// VIP折扣活动
/// </summary>
public class VipDiscountActivityData : RewardUsualActivityDataBase
{
    public bool bRemind;
    public bool isOpen;

    public VipDiscountActivityData(ActivityDef def) : base(def)
    {
        m_panelType = ActivityPanel_Type.VipDiscount;
        m_isHaveCountdown = true;
    }

    protected override void RewardStateChange()
    {
        base.RewardStateChange();
        // The reminder is the inherited reminder value, suppressed while isOpen is true; the event
        // fires only when that result differs from m_reminder, so a state change with no net
        // change sends nothing.
        bRemind = this.reminder;
        bRemind = !isOpen && bRemind;
        if (m_reminder != bRemind)
        {
            m_reminder = bRemind;
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.ActivityRewardReminder, m_id);
        }
    }
}

/// <summary>
/// 翅膀 活动
/// </summary>
public class WingActivityData : RewardUsualActivityDataBase
{
    public WingActivityData(ActivityDef def) : base(def)
    {
        m_isShow = true;

        // The threshold is the quality of the wing definition for the player's current wing id; if
        // no definition is found, no prize is promoted.
        WingDef info = SingleInstance.SingleInstance<WingDefManager>.instance.GetDataByID(Helpers.playerData.m_info.m_wings);

        if (info != null)
        {
            for (int i = 0; i < m_prize.Count; i++)
            {
                if (m_prize[i].prizeState == ActivityPrizeState_Type.Not &&
                    m_prize[i].condition <= info.m_quality)
                {
                    RewardStateChange(m_prize[i].prizeIndex, ActivityPrizeState_Type.Can, true);
                }
            }
        }
    }

    protected override void RewardStateChange()
    {
        base.RewardStateChange();

        m_complete = true;

        for (int i = 0; i < m_prize.Count; i++)
        {
            if (m_prize[i].prizeState != ActivityPrizeState_Type.Yet)
            {
                m_complete = false;
                break;
            }
        }

        if (m_complete)
        {
            m_isShow = false;
        }
    }
}
