/*
 * Keeps client-side state for the configured activities and updates their prizes from server
 * messages and player events. SetOpenServerTime builds one data object per accepted activity
 * definition and indexes it both by id and by type. All later lookups, prize setters and UI jumps
 * read those indexes, so SetOpenServerTime must run before anything reports state. Server prize
 * messages arrive as int bitmasks where bit n stands for prize index n; most activities have a
 * State method that marks prizes Can or Not and a PrizeState method that stamps claimed prizes
 * Yet. CheckBy methods turn player changes such as level, VIP, wing, items and payments into those
 * updates. Skip and Open methods store the tab and type a panel should show, then open it.
 */
using System.Collections.Generic;
using System;
using ProtoNetWorkMessage;
using SingleInstance;
using UIDefine;
using UnityCommon.DebugTools;


/// <summary>
/// Singleton through SingleInstance. Its dictionaries stay empty until SetOpenServerTime runs
/// AddAllAcitvity.
/// </summary>
public class ActivityManager : SingleInstance<ActivityManager>
{
    /// <summary>
    /// Primary store, keyed by activity id. The data property hands out this same dictionary
    /// instance.
    /// </summary>
    private Dictionary<int, ActivityDataBase> m_activity;
    /// <summary>
    /// Second index over the same objects, keyed by activity type. GetActivity(Activity_Type) and
    /// every per-type setter read it, so a type maps to at most one activity.
    /// </summary>
    private Dictionary<Activity_Type, ActivityDataBase> m_temp;
    private int m_openServerTime;
    /// <summary>
    /// Online time as last reported, paired with m_onlineSetTime. onlineTime adds the time that has
    /// passed since the report.
    /// </summary>
    private int m_onlineTime;
    /// <summary>
    /// Helpers.serverTime at the moment SetOnlineTime stored m_onlineTime.
    /// </summary>
    private long m_onlineSetTime;
    private ActivityTab_Type m_tabType;
    private Activity_Type m_type;
    /// <summary>
    /// Gets one key per built activity type, always with a null value. This class only exposes it
    /// through notice and never assigns the values.
    /// </summary>
    private Dictionary<Activity_Type, ActivityDataBase> m_notice;
    /// <summary>
    /// Last type passed to SkipToGiftActivity. It is stored even when no activity of that type
    /// exists.
    /// </summary>
    private Activity_Type m_giftType;
    /// <summary>
    /// Last title list from the server, read by SetTitlePrizeState. It stays null until
    /// SetTitleState(gs2c_open_title) is called.
    /// </summary>
    private gs2c_open_title m_title;

    public ActivityManager()
    {
        m_activity = new Dictionary<int, ActivityDataBase>();
        m_temp = new Dictionary<Activity_Type, ActivityDataBase>();
        m_notice = new Dictionary<Activity_Type, ActivityDataBase>();
    }
    public int openServerTime
    {
        get
        {
            return m_openServerTime;
        }
    }
    public int onlineTime
    {
        get
        {
            // Reported time plus the server time that has passed since it was set. Example:
            // SetOnlineTime(100) at serverTime 5000, read at serverTime 5030, gives 100 + 30 =
            // 130.
            return m_onlineTime + (int)(Helpers.serverTime - m_onlineSetTime);
        }
    }
    public Dictionary<int, ActivityDataBase> data
    {
        get
        {
            return m_activity;
        }
    }
    public ActivityTab_Type tabType
    {
        get
        {
            return m_tabType;
        }
        set
        {
            m_tabType = value;
        }
    }
    public Activity_Type type
    {
        get
        {
            return m_type;
        }
        set
        {
            m_type = value;
        }
    }
    public Dictionary<Activity_Type, ActivityDataBase> notice
    {
        get
        {
            return m_notice;
        }
    }
    public Activity_Type giftType
    {
        get
        {
            return m_giftType;
        }
    }

    /// <summary>
    /// Rebuilds all three indexes from the activity definitions and discards any prize state built
    /// up so far. Definitions for which Build returns null are skipped. Dictionary.Add throws on a
    /// repeated id or type, which would stop the rebuild with the indexes only partly filled.
    /// </summary>
    void AddAllAcitvity()
    {
        m_activity.Clear();
        m_temp.Clear();
        m_notice.Clear();

        foreach (ActivityDef def in ActivityDefManager.instance.data.Values)
        {
            ActivityDataBase activityData = ActivityDataBase.Build(def);
            if (activityData != null)
            {
                m_activity.Add(activityData.id, activityData);
                m_temp.Add(activityData.type, activityData);
                m_notice.Add(activityData.type, null);
            }
        }
    }
    
    /// <summary>
    /// Returns a new list on each call, holding the visible activities of one tab, sorted by order.
    /// Activities with isShow false are left out even when they belong to the tab.
    /// </summary>
    public List<ActivityDataBase> GetTabActivity(ActivityTab_Type tabType)
    {
        List<ActivityDataBase> result = new List<ActivityDataBase>();

        foreach (ActivityDataBase activityData in m_activity.Values)
        {
            if (activityData.tabType == tabType && activityData.isShow)
            {
                result.Add(activityData);
            }
        }

        // List.Sort is not stable, so activities with equal order values may come back in either
        // relative order.
        result.Sort(ActivityManager.Comparison);
        return result;
    }

    /// <summary>
    /// Returns null for an unknown id. Callers that cast the result with "as" also get null when
    /// the activity has a different class.
    /// </summary>
    public ActivityDataBase GetActivity(int activityId)
    {
        ActivityDataBase activity = null;

        if (m_activity.ContainsKey(activityId))
        {
            activity = m_activity[activityId];
        }

        return activity;
    }

    /// <summary>
    /// Same lookup through the type index. Every per-type setter below relies on the null it
    /// returns for a type that was never built.
    /// </summary>
    public ActivityDataBase GetActivity(Activity_Type type)
    {
        ActivityDataBase activity = null;

        if (m_temp.ContainsKey(type))
        {
            activity = m_temp[type];
        }

        return activity;
    }

    /// <summary>
    /// Applies a single prize change and works only when the activity derives from
    /// RewardActivityDataBase. Unknown ids and other activity classes are only logged.
    /// </summary>
    public void ChangeState(int activityId, int prizeIndex, ActivityPrizeState_Type prizeState)
    {
        RewardActivityDataBase rewardActivity = GetActivity(activityId) as RewardActivityDataBase;
        if (rewardActivity != null)
        {
            rewardActivity.RewardStateChange(prizeIndex, prizeState);
        }
        else
        {
            DebugHelper.Log(DebugTypeEnum.NoForbiddenActivity, string.Format("ChangeState: id={0} prizeIndex={1} state={2}", activityId, prizeIndex, prizeState));

        }
    }

    /// <summary>
    /// The rebuild comes first, so any prize state set before this call is lost. Server state
    /// messages therefore have to arrive after it.
    /// </summary>
    public void SetOpenServerTime(int openServerTime)
    {
        AddAllAcitvity();
        m_openServerTime = openServerTime;
    }

    /// <summary>
    /// Stores the server time of the call along with the value, so onlineTime keeps counting from
    /// this moment.
    /// </summary>
    public void SetOnlineTime(int onlineTime)
    {
        m_onlineTime = onlineTime;
        m_onlineSetTime = Helpers.serverTime;
    }

    /// <summary>
    /// Message type 1 schedules the listed activities with their start and end times, and type 2
    /// closes them. Ids with no built activity are skipped, and any other message type changes
    /// nothing.
    /// </summary>
    public void SetActivity(gs2c_active_info activity)
    {
        ActivityDataBase activityData = null;
        if (activity.type == 1)
        {
            for (int i = 0; i < activity.ids.Count; i++)
            {
                if (m_activity.ContainsKey(activity.ids[i].id))
                {
                    activityData = m_activity[activity.ids[i].id];
                    activityData.WillOpen(activity.ids[i].start_time, activity.ids[i].end_time);
                }
            }
        }
        else if (activity.type == 2)
        {
            for (int i = 0; i < activity.ids.Count; i++)
            {
                if (m_activity.ContainsKey(activity.ids[i].id))
                {
                    activityData = m_activity[activity.ids[i].id];
                    activityData.Close();
                }
            }
        }
    }

    /// <summary>
    /// Stores the activity's tab and type before opening the panel so the panel can read them
    /// through tabType and type. A null activity opens nothing.
    /// </summary>
    public void SkipToDailyActivity(ActivityDataBase data)
    {
        if (data != null)
        {
            m_tabType = data.tabType;
            m_type = data.type;

            UIManager.instance.Open<UIDailyActivity, UIMain>(false, false, PanelShowStyle.Nomal);
        }
    }

    /// <summary>
    /// Same as SkipToDailyActivity, but it opens the reward activity panel.
    /// </summary>
    public void SkipToRewardActivity(ActivityDataBase data)
    {
        if (data != null)
        {
            m_tabType = data.tabType;
            m_type = data.type;

            UIManager.instance.Open<UIRewardActivity, UIMain>(false, false, PanelShowStyle.Nomal);
        }
    }

    /// <summary>
    /// Sets only the tab and leaves m_type as it was.
    /// </summary>
    public void OpenRewardActivity()
    {
        m_tabType = ActivityTab_Type.RewardActivity;
        UIManager.instance.Open<UIRewardActivity, UIMain>(false, false, PanelShowStyle.Nomal);
    }

    /// <summary>
    /// Uses the same UIRewardActivity panel as OpenRewardActivity and differs only in the tab it
    /// selects.
    /// </summary>
    public void OpenLimitTimeActivity()
    {
        m_tabType = ActivityTab_Type.LimitTimeActivity;
        UIManager.instance.Open<UIRewardActivity, UIMain>(false, false, PanelShowStyle.Nomal);
    }

    /// <summary>
    /// The gift type is stored first. If no activity of that type exists, the null lookup means no
    /// panel opens, but giftType still reports the new value.
    /// </summary>
    public void SkipToGiftActivity(Activity_Type giftType)
    {
        m_giftType = giftType;
        SkipToRewardActivity(GetActivity(m_giftType));
    }

    /// <summary>
    /// A level change can unlock level-based prizes and growth fund prizes. The growth fund check
    /// pairs the new level with the player's current VIP level.
    /// </summary>
    public void CheckByUpgrade(int level)
    {
        SetUpgradeLevelState(level);
        SetLevelGiftState(level);
        SetGrowthFundState(Helpers.playerData.m_vipLevel, level);
        UIEventManager.instance.OnEvent(UIEventEnum.SevenDaysShopLevelVipChange);
    }

    public void CheckByFighting(int fight)
    {
        SetFightingState(fight);
    }

    /// <summary>
    /// Converts the wing id to its quality through WingDefManager, so wing prize conditions are
    /// compared against quality, not id. Unknown ids change nothing.
    /// </summary>
    public void CheckByWing(int wing)
    {
        WingDef wingDef = WingDefManager.instance.GetDataByID(wing);
        if (wingDef != null)
        {
            SetWingState(wingDef.m_quality);
        }
    }

    /// <summary>
    /// Updates exchange prizes first, then tells several other UI and task listeners that this
    /// item's count changed.
    /// </summary>
    public void CheckByItem(int itemId, int number)
    {
        SetExchangeState(itemId, number);
        UIEventManager.instance.OnEvent<int>(UIEventEnum.ShoeRef, itemId);
        UITaskBroadcastEvent.instance.OnEvent<int>(TaskBroadcast.Offer_Spend, itemId);
        UIEventManager.instance.OnEvent<int>(UIEventEnum.EquipRecostRefItem, itemId);
        UIEventManager.instance.OnEvent(UIEventEnum.Guild_CreateItem_Ref);
    }

    /// <summary>
    /// Pairs the new VIP level with the player's current level for the growth fund check.
    /// </summary>
    public void CheckByVip(int vip)
    {
        SetVipDiscountState(vip);
        SetGrowthFundState(vip, Helpers.playerData.m_info.m_level);
        UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityVipChange, vip);
        UIEventManager.instance.OnEvent(UIEventEnum.SevenDaysShopLevelVipChange);
    }

    /// <summary>
    /// Each paycheck activity is updated only while its state is Open. A missing or closed activity
    /// ignores the amount.
    /// </summary>
    public void CheckByTotalPaycheck(int number)
    {
        ActivityDataBase activity = GetActivity(Activity_Type.TotalPaycheck);
        if (activity != null && activity.state == ActivityState_Type.Open)
        {
            SetTotalPaycheckState(number);
        }

        activity = GetActivity(Activity_Type.DailyTotalPaycheck);
        if (activity != null && activity.state == ActivityState_Type.Open)
        {
            SetDailyTotalPaycheckState(number);
        }
    }
    //新服七天登录
    public void SetNewServiceState(int state)
    {
        // Each prize bit becomes Can or Not, overwriting any earlier state, Yet included. Example:
        // state 10 (binary 1010) sets prizes 1 and 3 to Can, prize 2 to Not, and loginNum to 3.
        NewServiceLoginActivityData data = GetActivity(Activity_Type.NewServiceLogin) as NewServiceLoginActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                // Bit 0 is never read. Prize index i+1 is tested against 2^(i+1), so prize 1 uses
                // value 2 and prize 2 uses value 4.
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
            }

            // Runs after the states are set. The highest set bit wins, so loginNum is the largest
            // prize index the server flagged, not the count of set bits.
            for (int i = 0; i < data.prize.Count; i++)
            {
                if ((state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1))
                {
                    data.loginNum = i+1;
                }
            }
        }
    }

    
    /// <summary>
    /// Claimed-prize mask: a set bit stamps that prize Yet, and a clear bit writes back the prize's
    /// current state, so this call never lowers a prize. Example: state 4 marks prize 2 Yet and
    /// leaves prizes 1 and 3 as they were.
    /// </summary>
    public void SetNewServicePrizeState(int state)
    {
        RewardActivityDataBase data = GetActivity(Activity_Type.NewServiceLogin) as RewardActivityDataBase;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }
    //传奇战歌
    private void SetUpgradeLevelState(int level)
    {
        // Only raises prizes from Not to Can once the level reaches their condition; it never
        // lowers a prize. Nothing happens while the activity is hidden or complete.
        UpgradeLevelActivityData data = GetActivity(Activity_Type.UpgradeLevel) as UpgradeLevelActivityData;
        if (data != null && data.isShow && !data.complete)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                if (data.prize[i].prizeState == ActivityPrizeState_Type.Not && data.prize[i].condition <= level)
                {
                    data.RewardStateChange(data.prize[i].prizeIndex, ActivityPrizeState_Type.Can);
                }
            }
        }
    }

    public void SetUpgradeLevelPrizeState(int state)
    {
        UpgradeLevelActivityData data = GetActivity(Activity_Type.UpgradeLevel) as UpgradeLevelActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    /// <summary>
    /// Refreshes the activity's open and online times before applying the claimed mask.
    /// </summary>
    public void SetOnlinePrizeState(int state)
    {
        OnlineActivityData data = GetActivity(Activity_Type.Online) as OnlineActivityData;
        if (data != null)
        {
            data.OpenTimeUpdate();
            data.UpdateOnlineTime();

            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    /// <summary>
    /// 重置在线奖励
    /// </summary>
    public void ResetOnline()
    {
        // Zeroes the stored online time, so onlineTime counts again from the current server time,
        // then resets the activity's own prize state.
        OnlineActivityData data = GetActivity(Activity_Type.Online) as OnlineActivityData;
        if (data != null)
        {
            SetOnlineTime(0);

            data.OpenTimeUpdate();
            data.ResetState();

            DebugHelper.Log(DebugTypeEnum.NoForbiddenActivity, "重置在线奖励");
        }
    }

    /// <summary>
    /// Gives each activity its OnDestroy call before the singleton itself is destroyed.
    /// </summary>
    public void OnDestroy()
    {
        foreach (ActivityDataBase activity in m_activity.Values)
        {
            activity.OnDestroy();
        }
        Destroy();
    }

    #region 天道战力

    void SetFightingState(int fighting)
    {
        // Unlike the level and wing checks, every prize that is not Yet is recomputed in both
        // directions. A prize drops back to Not if fighting falls below its condition.
        FightingActivityData data = GetActivity(Activity_Type.Fighting) as FightingActivityData;
        if (data != null && data.isShow && !data.complete)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                if (data.prize[i].prizeState != ActivityPrizeState_Type.Yet)
                {
                    data.RewardStateChange(data.prize[i].prizeIndex, data.prize[i].condition <= fighting ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
                }
            }
        }
    }
    
    public void SetFightingPrizeState(int state)
    {
        FightingActivityData data = GetActivity(Activity_Type.Fighting) as FightingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 双翼三界

    /// <summary>
    /// Compares each prize condition to the wing quality passed in by CheckByWing. It only raises
    /// prizes from Not to Can.
    /// </summary>
    void SetWingState(int wing)
    {
        WingActivityData data = GetActivity(Activity_Type.Wing) as WingActivityData;
        if (data != null && data.isShow && !data.complete)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                if (data.prize[i].prizeState == ActivityPrizeState_Type.Not && data.prize[i].condition <= wing)
                {
                    data.RewardStateChange(data.prize[i].prizeIndex, ActivityPrizeState_Type.Can);
                }
            }
        }
    }

    public void SetWingPrizeState(int state)
    {
        WingActivityData data = GetActivity(Activity_Type.Wing) as WingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 登录豪礼

    /// <summary>
    /// Stores the login count even when no prize changes. Prizes only move from Not to Can.
    /// </summary>
    public void SetLoginGiftState(int loginNum)
    {
        LoginGiftActivityData data = GetActivity(Activity_Type.LoginGift) as LoginGiftActivityData;
        if (data != null)
        {
            data.loginNum = loginNum;

            for (int i = 0; i < data.prize.Count; i++)
            {
                if (data.prize[i].prizeState == ActivityPrizeState_Type.Not && data.prize[i].condition <= loginNum)
                {
                    data.RewardStateChange(data.prize[i].prizeIndex, ActivityPrizeState_Type.Can);
                }
            }
        }
    }

    public void SetLoginGiftPrizeState(int state)
    {
        LoginGiftActivityData data = GetActivity(Activity_Type.LoginGift) as LoginGiftActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 传奇礼包

    void SetLevelGiftState(int level)
    {
    }

    public void SetLevelGiftPrizeState(int state)
    {
    }

    #endregion

    #region 单笔充值

    /// <summary>
    /// Sets every prize straight from the bits, so a Yet prize with a clear bit becomes Not. A
    /// later SetSinglePaycheckPrizeState call is what marks claimed prizes Yet again.
    /// </summary>
    public void SetSinglePaycheckState(int state)
    {
        SinglePaycheckActivityData data = GetActivity(Activity_Type.SinglePaycheck) as SinglePaycheckActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
            }
        }
    }

    public void SetSinglePaycheckPrizeState(int state)
    {
        SinglePaycheckActivityData data = GetActivity(Activity_Type.SinglePaycheck) as SinglePaycheckActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 累计充值

    /// <summary>
    /// Stores the running total, then raises every Not prize whose threshold the total has reached
    /// to Can. Lower totals never take a Can back.
    /// </summary>
    public void SetTotalPaycheckState(int number)
    {
        TotalPaycheckActivityData data = GetActivity(Activity_Type.TotalPaycheck) as TotalPaycheckActivityData;
        if (data != null)
        {
            data.totalPaycheckNum = number;

            for (int i = 0; i < data.prize.Count; i++)
            {
                if (data.prize[i].prizeState == ActivityPrizeState_Type.Not && data.prize[i].condition <= number)
                {
                    data.RewardStateChange(data.prize[i].prizeIndex, ActivityPrizeState_Type.Can);
                }
            }
        }
    }

    public void SetTotalPaycheckPrizeState(int state)
    {
        TotalPaycheckActivityData data = GetActivity(Activity_Type.TotalPaycheck) as TotalPaycheckActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 累计消费

    /// <summary>
    /// Same threshold rule as the total paycheck activity, applied to the spending total.
    /// </summary>
    public void SetTotalExpendState(int number)
    {
        TotalExpendActivityData data = GetActivity(Activity_Type.TotalExpend) as TotalExpendActivityData;
        if (data != null)
        {
            data.totalExpendNum = number;

            for (int i = 0; i < data.prize.Count; i++)
            {
                if (data.prize[i].prizeState == ActivityPrizeState_Type.Not && data.prize[i].condition <= number)
                {
                    data.RewardStateChange(data.prize[i].prizeIndex, ActivityPrizeState_Type.Can);
                }
            }
        }
    }

    public void SetTotalExpendPrizeState(int state)
    {
        TotalExpendActivityData data = GetActivity(Activity_Type.TotalExpend) as TotalExpendActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 天下称号

    /// <summary>
    /// Only caches the message. Its title list is read the next time SetTitlePrizeState runs.
    /// </summary>
    public void SetTitleState(gs2c_open_title msg)
    {
        m_title = msg;
    }

    /// <summary>
    /// Looks the prize up by title id, not by prize index, and only moves it from Not to Can.
    /// </summary>
    public void SetTitleState(gs2c_get_title msg)
    {
        TitleActivityData data = GetActivity(Activity_Type.Title) as TitleActivityData;
        if (data != null)
        {
            PrizeData temp = data.Get(msg.title_id);
            if (temp != null && temp.prizeState == ActivityPrizeState_Type.Not)
            {
                data.RewardStateChange(temp.prizeIndex, ActivityPrizeState_Type.Can);
            }
        }
    }

    /// <summary>
    /// Two passes in order. The cached title list first raises earned titles to Can, then the mask
    /// stamps claimed prizes Yet, so Yet wins when both apply. Without a cached m_title only the
    /// mask is applied.
    /// </summary>
    public void SetTitlePrizeState(int state)
    {
        TitleActivityData data = GetActivity(Activity_Type.Title) as TitleActivityData;
        if (data != null)
        {
            if (m_title != null)
            {
                for (int i = 0; i < m_title.title_list.Count; i++)
                {
                    // A list entry counts as earned when its value is -1 or its state is 1.
                    if (m_title.title_list[i].value == -1 || m_title.title_list[i].state == 1)
                    {
                        PrizeData temp = data.Get(m_title.title_list[i].id);
                        if (temp != null && temp.prizeState == ActivityPrizeState_Type.Not)
                        {
                            data.RewardStateChange(temp.prizeIndex, ActivityPrizeState_Type.Can);
                        }
                    }
                }
            }

            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 会员卡

    /// <summary>
    /// Two bits per card slot: bit 2i is tested with bit 2i+1 for slot i+1. Only slots 1 to 3 have
    /// a case. Slots 1 and 2 both use the MonthCard activity through its first and second card
    /// fields, and slot 3 uses the YearCard activity.
    /// </summary>
    public void SetPointCardPrizeState(int state)
    {
        PointCardActivityDataBase temp;
        for (int i = 0; i < 6; i++)
        {
            bool isReceive = (state & (int)Math.Pow(2, i * 2)) == (int)Math.Pow(2, i * 2);
            // isReceive ends true only when the first bit is set and the second is clear. Example:
            // for slot 1, state 1 gives true, while state 3 or state 0 gives false.
            isReceive = !isReceive || (state & (int)Math.Pow(2, i * 2 + 1)) == (int)Math.Pow(2, i * 2 + 1) ? false : true;

            switch (i + 1)
            {
                case 1:
                    temp = GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
                    // A card is updated and announced only when the matching card has been bought.
                    if (temp != null && temp.isBuy)
                    {
                        temp.SetReceiveState(temp.cardType, isReceive);
                        UIEventManager.instance.OnEvent<int>(UIEventEnum.PointCardChange, temp.cardType);
                    }
                    break;
                case 2:
                    temp = GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
                    if (temp != null && temp.isBuy2)
                    {
                        temp.SetReceiveState(temp.cardType2, isReceive);
                        UIEventManager.instance.OnEvent<int>(UIEventEnum.PointCardChange, temp.cardType2);
                    }
                    break;
                case 3:
                    temp = GetActivity(Activity_Type.YearCard) as PointCardActivityDataBase;
                    if (temp != null && temp.isBuy)
                    {
                        temp.SetReceiveState(temp.cardType, isReceive);
                        UIEventManager.instance.OnEvent<int>(UIEventEnum.PointCardChange, temp.cardType);
                    }
                    break;
            }
        }
    }

    #endregion

    #region 连续充值

    /// <summary>
    /// Sets prizes from the bits, but leaves prizes that are already Yet unchanged.
    /// </summary>
    public void SetDailyPaycheckState(int state)
    {
        DailyPaycheckActivityData data = GetActivity(Activity_Type.DailyPaycheck) as DailyPaycheckActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                if (data.GetActivityPrizeData(i + 1).prizeState != ActivityPrizeState_Type.Yet)
                {
                    data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
                }
            }
        }
    }

    public void SetDailyPaycheckPrizeState(int state)
    {
        DailyPaycheckActivityData data = GetActivity(Activity_Type.DailyPaycheck) as DailyPaycheckActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 连续消费

    /// <summary>
    /// Stores the spending total, then raises reached thresholds from Not to Can.
    /// </summary>
    public void SetDailyExpendState(int number)
    {
        DailyExpendActivityData data = GetActivity(Activity_Type.DailyExpend) as DailyExpendActivityData;
        if (data != null)
        {
            data.dailyExpendNum = number;

            for (int i = 0; i < data.prize.Count; i++)
            {
                if (data.prize[i].prizeState == ActivityPrizeState_Type.Not && data.prize[i].condition <= number)
                {
                    data.RewardStateChange(data.prize[i].prizeIndex, ActivityPrizeState_Type.Can);
                }
            }
        }
    }

    public void SetDailyExpendPrizeState(int state)
    {
        DailyExpendActivityData data = GetActivity(Activity_Type.DailyExpend) as DailyExpendActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 连续充值Ex

    /// <summary>
    /// Stores the total, then raises reached thresholds from Not to Can. CheckByTotalPaycheck calls
    /// this only while the activity is Open.
    /// </summary>
    public void SetDailyTotalPaycheckState(int number)
    {
        DailyTotalPaycheckActivityData data = GetActivity(Activity_Type.DailyTotalPaycheck) as DailyTotalPaycheckActivityData;
        if (data != null)
        {
            data.totalPaycheckNum = number;

            for (int i = 0; i < data.prize.Count; i++)
            {
                if (data.prize[i].prizeState == ActivityPrizeState_Type.Not && data.prize[i].condition <= number)
                {
                    data.RewardStateChange(data.prize[i].prizeIndex, ActivityPrizeState_Type.Can);
                }
            }
        }
    }

    public void SetDailyTotalPaycheckPrizeState(int state)
    {
        DailyTotalPaycheckActivityData data = GetActivity(Activity_Type.DailyTotalPaycheck) as DailyTotalPaycheckActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 转转转

    /// <summary>
    /// One count feeds two activities. The plain turntable only stores it and raises a UI event,
    /// and the count activity also raises reached thresholds from Not to Can.
    /// </summary>
    public void SetTurntableCountState(int number)
    {
        TurntableActivityData data = GetActivity(Activity_Type.Turntable) as TurntableActivityData;
        if (data != null)
        {
            data.count = number;
            UIEventManager.instance.OnEvent(UIEventEnum.TurntableCountOrRankingChange);
        }

        TurntableCountActivityData dataEx = GetActivity(Activity_Type.TurntableCount) as TurntableCountActivityData;
        if (dataEx != null)
        {
            dataEx.count = number;

            for (int i = 0; i < dataEx.prize.Count; i++)
            {
                if (dataEx.prize[i].prizeState == ActivityPrizeState_Type.Not && dataEx.prize[i].condition <= number)
                {
                    dataEx.RewardStateChange(dataEx.prize[i].prizeIndex, ActivityPrizeState_Type.Can);
                }
            }
        }
    }

    public void SetTurntableCountPrizeState(int state)
    {
        TurntableCountActivityData data = GetActivity(Activity_Type.TurntableCount) as TurntableCountActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    /// <summary>
    /// Ranking prizes follow the bits exactly and overwrite Yet as well. Applying this after
    /// SetTurntableRankingPrizeState would turn claimed prizes back into Can or Not.
    /// </summary>
    public void SetTurntableRankingState(int state)
    {
        TurntableRankingActivityData data = GetActivity(Activity_Type.TurntableRanking) as TurntableRankingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, (i + 1))) == (int)Math.Pow(2, (i + 1)) ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
            }
        }
    }

    public void SetTurntableRankingPrizeState(int state)
    {
        TurntableRankingActivityData data = GetActivity(Activity_Type.TurntableRanking) as TurntableRankingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 兑换

    /// <summary>
    /// Works only while the exchange activity is visible. The item count is offered to each prize,
    /// and only prizes that report a change are re-evaluated.
    /// </summary>
    void SetExchangeState(int itemId, int number)
    {
        ExchangeActivityData data = GetActivity(Activity_Type.Exchange) as ExchangeActivityData;
        if (data != null && data.isShow)
        {
            bool isChange = false;
            for (int i = 0; i < data.prize.Count; i++)
            {
                // The result is used without a null check, so every prize of this activity must be
                // an ExchangePrizeData.
                ExchangePrizeData temp = data.GetActivityPrizeData(i + 1) as ExchangePrizeData;
                if (temp.UpdateNumber(itemId, number))
                {
                    if (temp.prizeState != ActivityPrizeState_Type.Yet)
                    {
                        // Sets the state directly instead of calling RewardStateChange, and keeps
                        // Yet. A single StateChange call after the loop covers all changed prizes.
                        temp.prizeState = temp.isCanGet ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not;
                    }
                    isChange = true;
                }
            }

            if (isChange)
            {
                data.StateChange();
            }
        }
    }

    #endregion

    #region 等级排行

    /// <summary>
    /// Same bit rule as the turntable ranking: Can or Not from the mask, overwriting Yet.
    /// </summary>
    public void SetLevelRankingState(int state)
    {
        LevelRankingActivityData data = GetActivity(Activity_Type.LevelRanking) as LevelRankingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, (i + 1))) == (int)Math.Pow(2, (i + 1)) ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
            }
        }
    }

    public void SetLevelRankingPrizeState(int state)
    {
        LevelRankingActivityData data = GetActivity(Activity_Type.LevelRanking) as LevelRankingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 战力排行

    /// <summary>
    /// Same overwrite-from-bits rule, applied to the fighting ranking prizes.
    /// </summary>
    public void SetFightingRankingState(int state)
    {
        FightingRankingActivityData data = GetActivity(Activity_Type.FightingRanking) as FightingRankingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, (i + 1))) == (int)Math.Pow(2, (i + 1)) ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
            }
        }
    }

    public void SetFightingRankingPrizeState(int state)
    {
        FightingRankingActivityData data = GetActivity(Activity_Type.FightingRanking) as FightingRankingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 门派排行

    /// <summary>
    /// Same overwrite-from-bits rule, applied to the faction ranking prizes.
    /// </summary>
    public void SetFactionRankingState(int state)
    {
        FactionRankingActivityData data = GetActivity(Activity_Type.FactionRanking) as FactionRankingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, (i + 1))) == (int)Math.Pow(2, (i + 1)) ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
            }
        }
    }

    public void SetFactionRankingPrizeState(int state)
    {
        FactionRankingActivityData data = GetActivity(Activity_Type.FactionRanking) as FactionRankingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region 双翼排行

    /// <summary>
    /// Same overwrite-from-bits rule, applied to the wing ranking prizes.
    /// </summary>
    public void SetWingRankingState(int state)
    {
        WingRankingActivityData data = GetActivity(Activity_Type.WingRanking) as WingRankingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, (i + 1))) == (int)Math.Pow(2, (i + 1)) ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
            }
        }
    }

    public void SetWingRankingPrizeState(int state)
    {
        WingRankingActivityData data = GetActivity(Activity_Type.WingRanking) as WingRankingActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }

    #endregion

    #region VIP特权

    /// <summary>
    /// Prizes that are not Yet become Can when their VIP condition is at most the given level, and
    /// Not otherwise.
    /// </summary>
    public void SetVipDiscountState(int vip)
    {
        VipDiscountActivityData data = GetActivity(Activity_Type.VipDiscount) as VipDiscountActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                PrizeData temp = data.GetActivityPrizeData(i + 1);
                if (temp.prizeState != ActivityPrizeState_Type.Yet)
                {
                    data.RewardStateChange(i + 1, temp.condition <= vip ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not);
                }
            }
        }
    }

    /// <summary>
    /// The VIP level comes from player data rather than from a parameter.
    /// </summary>
    public void SetVipDiscountPrizeState(int state)
    {
        VipDiscountActivityData data = GetActivity(Activity_Type.VipDiscount) as VipDiscountActivityData;
        int vipLevel = Helpers.playerData.m_vipLevel;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                PrizeData temp = data.GetActivityPrizeData(i + 1);
                // The VIP condition is checked first. Example: with VIP 3, a prize needing VIP 5
                // is Not even when its bit is set, and a prize needing VIP 2 is Yet if its bit is
                // set and Can if not.
                data.RewardStateChange(i + 1, (temp.condition > vipLevel ? ActivityPrizeState_Type.Not : (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : ActivityPrizeState_Type.Can));
            }
        }
    }

    #endregion

    #region 成长基金

    /// <summary>
    /// Only a state of 1 counts as bought.
    /// </summary>
    public void SetGrowthFundIsBuy(int state)
    {
        GrowthFundActivityData data = GetActivity(Activity_Type.GrowthFund) as GrowthFundActivityData;
        if (data != null)
        {
            data.isBuy = state == 1;

            // When re-evaluation changes no prize, ActivityVipChange is raised instead, so
            // listeners still hear about the purchase flag change.
            if (!SetGrowthFundState(Helpers.playerData.m_vipLevel, Helpers.playerData.m_info.m_level))
            {
                UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityVipChange, Helpers.playerData.m_vipLevel);
            }
        }
    }

    /// <summary>
    /// Returns true when at least one prize changed. Prizes are recomputed only when the player's
    /// VIP reaches the fund's vipLevel and the fund is bought; otherwise nothing changes and false
    /// is returned.
    /// </summary>
    public bool SetGrowthFundState(int vip, int level)
    {
        bool isChanged = false;
        GrowthFundActivityData data = GetActivity(Activity_Type.GrowthFund) as GrowthFundActivityData;
        if (data != null && data.vipLevel <= vip && data.isBuy)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                PrizeData item = data.GetActivityPrizeData(i + 1);
                ActivityPrizeState_Type oldState = item.prizeState;

                if (item.prizeState != ActivityPrizeState_Type.Yet)
                {
                    // Unclaimed prizes become Can once the level reaches their condition, and Not
                    // otherwise. The extra false argument is passed on every call in this loop,
                    // and one ActivityRewardStateChange event follows it.
                    data.RewardStateChange(i + 1, item.condition <= level ? ActivityPrizeState_Type.Can : ActivityPrizeState_Type.Not, false);
                }

                // A change is detected by comparing the state read before the call with the item's
                // state after it.
                isChanged = oldState == item.prizeState ? isChanged : true;
            }

            if (isChanged)
            {
                UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardStateChange, data.id);
            }
        }
        return isChanged;
    }

    /// <summary>
    /// Skipped entirely until the fund is bought, so claimed bits that arrive earlier are not
    /// recorded.
    /// </summary>
    public void SetGrowthFundtPrizeState(int state)
    {
        GrowthFundActivityData data = GetActivity(Activity_Type.GrowthFund) as GrowthFundActivityData;
        if (data != null && data.isBuy)
        {
            int level = Helpers.playerData.m_info.m_level;

            bool isChanged = false;
            for (int i = 0; i < data.prize.Count; i++)
            {
                PrizeData item = data.GetActivityPrizeData(i + 1);
                ActivityPrizeState_Type oldState = item.prizeState;

                // Example at level 30: a prize needing level 40 is Not regardless of its bit, and
                // a prize needing level 20 is Yet if its bit is set and Can if not.
                data.RewardStateChange(i + 1, item.condition > level ? ActivityPrizeState_Type.Not : (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : ActivityPrizeState_Type.Can, false);

                isChanged = oldState == item.prizeState ? isChanged : true;
            }

            if (isChanged)
            {
                UIEventManager.instance.OnEvent<int>(UIEventEnum.ActivityRewardStateChange, data.id);
            }
        }
    }

    #endregion

    #region 幸运大转盘

    /// <summary>
    /// A state of 1 disables the reward, and any other value enables it.
    /// </summary>
    public void SetLotteryPrizeState(int state)
    {
        LotteryActivityData data = GetActivity(Activity_Type.Lottery) as LotteryActivityData;
        if (data != null)
        {
            data.canReceiveReward = state == 1 ? false : true;
        }
    }

    #endregion

    /// <summary>
    /// Ascending by order. GetTabActivity uses this to sort its result.
    /// </summary>
    static public int Comparison(ActivityDataBase activity1, ActivityDataBase activity2)
    {
        return activity1.order.CompareTo(activity2.order);
    }



    //新每日礼包
    public void EveryDataPrizeState(int state)
    {
        // Claimed mask for the daily bag. A set bit stamps the prize Yet, and other prizes keep
        // their current state.
        EveryDayActivityData data = GetActivity(Activity_Type.EveryDayBag) as EveryDayActivityData;
        if (data != null)
        {
            for (int i = 0; i < data.prize.Count; i++)
            {
                data.RewardStateChange(i + 1, (state & (int)Math.Pow(2, i + 1)) == (int)Math.Pow(2, i + 1) ? ActivityPrizeState_Type.Yet : data.GetActivityPrizeData(i + 1).prizeState);
            }
        }
    }
}
