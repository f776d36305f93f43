/*
 * Builds and keeps the client-side state of the seven-day event: per-day reward targets, per-day
 * shop items and liveness boxes, all created once from the definition managers in the constructor.
 * Server replies and game changes arrive through the Success, StateChange, ProgressChange and
 * CheckAll methods. These update prize states and progress, then raise UIEventManager events for
 * the panels. Reward lists are re-sorted with Comparison whenever a reward's state changes. The
 * liveness value is the number of claimed rewards, and boxes move from Not to Can once it reaches
 * their m_liveness threshold.
 */
using UnityEngine;
using P31;
using System.Collections.Generic;

public class SevenDaysTargetDataManager : SingleInstance.SingleInstance<SevenDaysTargetDataManager> 
{
    private Dictionary<int, SevenDaysTargetData> m_data = null;
    private Dictionary<int, List<SevenactiveShopData>> m_shopData = null;
    private List<SevenactiveBoxData> m_activeData = null;
    private Dictionary<int, bool> m_shopReminder = null;
    /// <summary>
    /// This is the base time for day unlocking in CheckAll. Until it is set it is 0, so CheckAll
    /// would unlock every day whose offset is already past.
    /// </summary>
    private long m_firstUnlockTime;
    public SevenDaysTargetDataManager()
    {
        m_data = new Dictionary<int, SevenDaysTargetData>();
        SevenDaysTargetData sevenDaysTarget = null;
        SevenactiveData rewardData = null;
        // One running index across all days numbers the rewards in definition enumeration order,
        // and Comparison uses it as the tie-breaker.
        int index = 0;
        // Days are created the first time they are seen, so m_data holds only days that have at
        // least one definition.
        foreach(SevenactiveDef def in SingleInstance.SingleInstance<SevenactiveDefManager>.instance.data.Values)
        {
            if(!m_data.ContainsKey(def.m_day))
            {
                sevenDaysTarget = new SevenDaysTargetData();
                sevenDaysTarget.day = def.m_day;
                m_data.Add(def.m_day, sevenDaysTarget);
            }
            else
            {
                sevenDaysTarget = m_data[def.m_day];
            }

            rewardData = new SevenactiveData(def, index++);
            sevenDaysTarget.Add(rewardData);
        }


        m_shopData = new Dictionary<int, List<SevenactiveShopData>>();
        List<SevenactiveShopData> shopList = null;
        SevenactiveShopData shopData = null;
        foreach(Sevenactive_shopDef def in SingleInstance.SingleInstance<Sevenactive_shopDefManager>.instance.data.Values)
        {
            if(!m_shopData.ContainsKey(def.m_day))
            {
                shopList = new List<SevenactiveShopData>();
                m_shopData.Add(def.m_day, shopList);
            }
            else
            {
                shopList = m_shopData[def.m_day];
            }

            shopData = new SevenactiveShopData(def);
            shopList.Add(shopData);
        }

        m_activeData = new List<SevenactiveBoxData>();
        // Box indices restart at 0 and match positions in m_activeData, which GetActiveBox and the
        // panel's icon lists rely on.
        index = 0;
        SevenactiveBoxData activeData = null;
        foreach(Sevenactive_allDef def in SingleInstance.SingleInstance<Sevenactive_allDefManager>.instance.data.Values)
        {
            activeData = new SevenactiveBoxData(def, index++);
            m_activeData.Add(activeData);
        }

        // Every shop day starts with its reminder off, and only days present here can be flagged
        // later.
        m_shopReminder = new Dictionary<int, bool>();
        foreach(var pair in m_shopData)
        {
            m_shopReminder.Add(pair.Key, false);
        }
    }

    /// <summary>
    /// Counts the distinct days that have reward definitions, not the current day.
    /// </summary>
    public int day
    {
        get
        {
            return m_data.Count;
        }
    }
    
    /// <summary>
    /// Total number of reward definitions, shown by the panel as the denominator next to
    /// activeValue.
    /// </summary>
    public int count
    {
        get
        {
            return SingleInstance.SingleInstance<SevenactiveDefManager>.instance.data.Count;
        }
    }

    /// <summary>
    /// Recounted on every read by walking all days and tabs; each reward already claimed (Yet) adds
    /// one.
    /// </summary>
    public int activeValue
    {
        get
        {
            int value = 0;
            foreach(SevenDaysTargetData data in m_data.Values)
            {
                foreach(List<SevenactiveData> list in data.dic.Values)
                {
                    for(int i =0; i < list.Count; i++)
                    {
                        if(list[i].prizeState == ActivityPrizeState_Type.Yet)
                        {
                            value++;
                        }
                    }
                }
            }
            return value;
        }
    }

    public List<SevenactiveBoxData> activeData
    {
        get
        {
            return m_activeData;
        }
    }

    public Dictionary<int, SevenDaysTargetData> data
    {
        get
        {
            return m_data;
        }
    }

    public Dictionary<int, List<SevenactiveShopData>> shopData
    {
        get
        {
            return m_shopData;
        }
    }

    public long firstUnlockTime
    {
        get
        {
            return m_firstUnlockTime;
        }
        set
        {
            m_firstUnlockTime = value;
        }
    }

    /// <summary>
    /// Returns null for days with no reward definitions.
    /// </summary>
    public SevenDaysTargetData GetSeverDaysTarget(int day)
    {
        return m_data.ContainsKey(day) ? m_data[day] : null;
    }

    /// <summary>
    /// Searches every day and tab in turn, comparing def.m_id, and returns the first match.
    /// </summary>
    public SevenactiveData GetRewardDataById(int id)
    {
        foreach(SevenDaysTargetData data in m_data.Values)
        {
            foreach(List<SevenactiveData> list in data.dic.Values)
            {
                foreach(SevenactiveData rewardData in list)
                {
                    if(rewardData.def.m_id == id)
                    {
                        return rewardData;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Collects rewards of one type across every day and tab, and returns an empty list rather than
    /// null when none match.
    /// </summary>
    public List<SevenactiveData> GetRewardListByType(int type)
    {
        List<SevenactiveData> result = new List<SevenactiveData>();
        foreach(SevenDaysTargetData data in m_data.Values)
        {
            foreach(List<SevenactiveData> list in data.dic.Values)
            {
                foreach (SevenactiveData rewardData in list)
                {
                    if(rewardData.def.m_type == type)
                    {
                        result.Add(rewardData);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Returns null when either the day or the tab is missing.
    /// </summary>
    public List<SevenactiveData> GetRewardList(int day, int tab)
    {
        SevenDaysTargetData data = GetSeverDaysTarget(day);

        return data != null && data.dic.ContainsKey(tab) ? data.dic[tab] : null;
    }

    public List<SevenactiveShopData> GetShop(int day)
    {
        return m_shopData.ContainsKey(day) ? m_shopData[day] : null;
    }

    public SevenactiveShopData GetShopById(int id)
    {
        foreach(List<SevenactiveShopData> list in m_shopData.Values)
        {
            foreach(SevenactiveShopData shopData in list)
            {
                if(shopData.def.m_id == id)
                {
                    return shopData;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Out-of-range indices give null instead of throwing.
    /// </summary>
    public SevenactiveBoxData GetActiveBox(int index)
    {
        return index >= 0 && index < m_activeData.Count ? m_activeData[index] : null;
    }

    public SevenactiveBoxData GetActiveBoxById(int id)
    {
        foreach(SevenactiveBoxData data in m_activeData)
        {
            if(data.def.m_id == id)
            {
                return data;
            }
        }

        return null;
    }

    public bool GetShopReminder(int day)
    {
        return m_shopReminder.ContainsKey(day) && m_shopReminder[day];
    }

    /// <summary>
    /// Only clears the flag for known days. The event lets listeners update, and days without shop
    /// data are ignored.
    /// </summary>
    public void SetShopReminder(int day)
    {
        if(m_shopReminder.ContainsKey(day))
        {
            m_shopReminder[day] = false;
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysShopReminder, day);
        }
    }

    /// <summary>
    /// Only raises flags and never clears them: a day gets true when it is unlocked and any of its
    /// items still has surplus above zero. Every shop day must also exist in m_data, because its
    /// target is dereferenced directly.
    /// </summary>
    public void CheckShopReminder()
    {
        foreach(var pair in m_shopData)
        {
            SevenDaysTargetData data = GetSeverDaysTarget(pair.Key);
            if(data.unlock)
            {
                foreach(SevenactiveShopData shopData in pair.Value)
                {
                    if(shopData.surplus > 0)
                    {
                        if(m_shopReminder.ContainsKey(shopData.def.m_day))
                        {
                            m_shopReminder[shopData.def.m_day] = true;
                            // One item with stock is enough for the day, so the rest are skipped.
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks the reward claimed, re-sorts its tab list, then recounts liveness and promotes boxes.
    /// With four claimed rewards, a Not box needing 4 becomes Can while one needing 5 stays Not.
    /// Boxes are never moved back to Not here.
    /// </summary>
    public void RewardReceiveSuccess(int id)
    {
        SevenactiveData data = GetRewardDataById(id);
        if(data != null)
        {
            data.prizeState = ActivityPrizeState_Type.Yet;
            // The tab list exists because the reward was just found through it.
            GetRewardList(data.def.m_day, data.def.m_tab).Sort(Comparison);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysRewardReminder, data.def.m_day);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysRewardRefresh);

            int value = activeValue;
            foreach(SevenactiveBoxData boxData in m_activeData)
            {
                if(boxData.prizeState == ActivityPrizeState_Type.Not && value >= boxData.def.m_liveness)
                {
                    boxData.prizeState = ActivityPrizeState_Type.Can;
                }
            }

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysActiveChange);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysActiveReceiveReturn);
        }
    }

    /// <summary>
    /// Pushes new progress into every reward of the given type, skipping claimed rewards and
    /// unchanged values. Types not listed below do nothing.
    /// </summary>
    public void ProgressChange(int type, int args = 0, bool append = false)
    {
        switch(type)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 8:
            case 11:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
                {
                    List<SevenactiveData> list = GetRewardListByType(type);
                    int value = 0;
                    foreach(SevenactiveData data in list)
                    {
                        // With append, args is added to the current progress; otherwise args
                        // replaces it. Progress 2 with args 3 gives 5 when appending and 3 when
                        // not.
                        value = append == true ? data.progress + args : args;
                        if(data.prizeState != ActivityPrizeState_Type.Yet && data.progress != value)
                        {
                            RewardProgressChange(data, value);
                        }
                    }
                }
                break;
            case 7:
                {
                    // Sums the levels of all set stones (strone_data_id not 0) in slots 0 to 10.
                    // Each lv is a string parsed with int.Parse, so it must be numeric.
                    EquipMent[] equips = Helpers.playerData.m_equips.m_equips;
                    int sum = 0;
                    for (int i = 0; i < equips.Length; i++)
                    {
                        if (i >= 11) 
                        {
                            continue;
                        }
                        if (equips[i] == null || equips[i].m_Item == null) 
                        {
                            continue;
                        }

                        List<Stone_Item_Info> slist = equips[i].m_Item.GetStone_Item_Info.FindAll(x => x.strone_data_id != 0);
                        foreach (Stone_Item_Info info in slist)
                        {
                            sum += int.Parse(info.lv);
                        }
                    }

                    List<SevenactiveData> list = GetRewardListByType(type);
                    foreach (SevenactiveData data in list)
                    {
                        if(data.prizeState != ActivityPrizeState_Type.Yet && data.progress != sum)
                        {
                            RewardProgressChange(data, sum);
                        }
                    }
                }
                break;
            case 9:
                {
                    // Only slot 11 is checked, and a reward reaches progress 1 when its condition1
                    // is at most that item's ItemID. Progress is never lowered here.
                    EquipMent[] equips = Helpers.playerData.m_equips.m_equips;
                    for(int i =0; i < equips.Length; i++)
                    {
                        if (i == 11 && equips[i] != null && equips[i].m_Item != null)
                        {
                            List<SevenactiveData> list = GetRewardListByType(type);
                            foreach(SevenactiveData data in list)
                            {
                                if(data.prizeState != ActivityPrizeState_Type.Yet && data.condition1 <= equips[i].m_Item.ItemID)
                                {
                                    RewardProgressChange(data, 1);
                                }
                            }
                            break;
                        }
                    }
                }
                break;
            case 10:
                {
                    // Progress becomes 1 once the player's m_wings value reaches condition1; lower
                    // values leave it unchanged.
                    List<SevenactiveData> list = GetRewardListByType(type);
                    foreach(SevenactiveData data in list)
                    {
                        if(data.prizeState != ActivityPrizeState_Type.Yet && data.condition1 <= Helpers.playerData.m_info.m_wings)
                        {
                            RewardProgressChange(data, 1);
                        }
                    }
                }
                break;
            case 12:
                {
                    // Counts quality-5 items in slots 0 to 10 by EquipLevel, then credits each
                    // reward with the items at or above its condition1. Levels {3: 2 items, 5: 1
                    // item} with condition1 4 give 1.
                    EquipMent[] equips = Helpers.playerData.m_equips.m_equips;
                    Dictionary<int, int> dic = new Dictionary<int, int>();
                    for (int i = 0; i < equips.Length; i++)
                    {
                        if (i >= 11)
                        {
                            continue;
                        }
                        if (equips[i] == null || equips[i].m_Item == null)
                        {
                            continue;
                        }
                        if(equips[i].m_Item.Quality == 5)
                        {
                            if(dic.ContainsKey(equips[i].m_Item.EquipLevel))
                            {
                                dic[equips[i].m_Item.EquipLevel] += 1;
                            }
                            else
                            {
                                dic.Add(equips[i].m_Item.EquipLevel, 1);
                            }
                        }
                    }

                    List<SevenactiveData> list = GetRewardListByType(type);
                    int currentValue = 0;
                    foreach(SevenactiveData data in list)
                    {                        
                        currentValue = 0;
                        foreach(var pair in dic)
                        {
                            if(pair.Key >= data.condition1)
                            {
                                currentValue += pair.Value;
                            }
                        }

                        if(data.prizeState != ActivityPrizeState_Type.Yet && currentValue != data.progress)
                        {
                            RewardProgressChange(data, currentValue);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// A null result for an unknown id falls through to the overload, which ignores it.
    /// </summary>
    public void RewardProgressChange(int id, int progress)
    {
        SevenactiveData rewardData = GetRewardDataById(id);
        RewardProgressChange(rewardData, progress);
    }

    /// <summary>
    /// Progress is always stored and announced, but state is recomputed only for unclaimed rewards.
    /// With count 5, progress 5 gives Can, and a later drop to 4 turns it back to Not.
    /// </summary>
    public void RewardProgressChange(SevenactiveData data, int progress)
    {
        if(data != null)
        {
            data.progress = progress;
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysRewardProgressRefresh, data.def.m_id);

            if(data.prizeState != ActivityPrizeState_Type.Yet)
            {
                ActivityPrizeState_Type newState = data.progress < data.count ? ActivityPrizeState_Type.Not : ActivityPrizeState_Type.Can;
                if (newState != data.prizeState)
                {
                    data.prizeState = newState;
                    // Re-sorting keeps the tab list ordered, since Comparison sorts by state
                    // before index.
                    GetRewardList(data.def.m_day, data.def.m_tab).Sort(Comparison);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysRewardReminder, data.def.m_day);
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysRewardRefresh);
                }
            }
        }
    }

    /// <summary>
    /// Sets a reward's state directly without re-sorting its list. With synchronizeProgress,
    /// progress is filled to count so the display matches a completed target.
    /// </summary>
    public void ReceiveAwardStateChange(int id, ActivityPrizeState_Type state, bool synchronizeProgress = false)
    {
        SevenactiveData rewardData = GetRewardDataById(id);
        if(rewardData != null && rewardData.prizeState != state)
        {
            rewardData.prizeState = state;
            if(synchronizeProgress)
            {
                rewardData.progress = rewardData.count;
            }

            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysActiveReceiveReturn);
        }
    }

    /// <summary>
    /// Sets a liveness box's state directly; no event fires when the state is already equal.
    /// </summary>
    public void ReceiveActiveAwardStateChange(int id, ActivityPrizeState_Type state)
    {
        SevenactiveBoxData boxData = GetActiveBoxById(id);
        if(boxData != null && boxData.prizeState != state)
        {
            boxData.prizeState = state;
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysActiveReceiveReturn);
        }
    }

    public void Unlock(int day)
    {
        SevenDaysTargetData data = GetSeverDaysTarget(day);
        if(data != null)
        {
            data.unlock = true;
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysUnlock, data.day);
        }
    }

    public void ShopBuySuccess(int shopId, int surplus)
    {
        SevenactiveShopData shopData = GetShopById(shopId);
        if(shopData != null)
        {
            shopData.surplus = surplus;
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysShopSurplusChange, shopData.def.m_id);
        }
    }

    /// <summary>
    /// Marks a box claimed, and the event re-runs the open panel's Refresh, which moves the
    /// selection to the next unclaimed box.
    /// </summary>
    public void ActiveReceiveSuccess(int id)
    {
        SevenactiveBoxData boxData = GetActiveBoxById(id);
        if(boxData != null)
        {
            boxData.prizeState = ActivityPrizeState_Type.Yet;
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysActiveReceiveReturn);
        }
    }

    /// <summary>
    /// Unlocks each locked day d once firstUnlockTime + (d - 1) * 86400 is at or before serverTime,
    /// so day 1 unlocks at firstUnlockTime and day 3 at firstUnlockTime + 172800. It then
    /// recomputes the four progress types derived from player state and promotes boxes as
    /// RewardReceiveSuccess does. Events are raised only when at least one box changed.
    /// </summary>
    public void CheckAll()
    {
        long time = Helpers.serverTime;
        foreach(SevenDaysTargetData data in m_data.Values)
        {
            if(!data.unlock)
            {
                if(m_firstUnlockTime + (data .day - 1) * 86400 <= time)
                {
                    Unlock(data.day);
                }
            }
        }

        // Types 7, 9, 10 and 12 read equipment and wings directly, so they need no argument.
        ProgressChange(7);
        ProgressChange(9);
        ProgressChange(10);
        ProgressChange(12);

        bool flag = false;
        int value = activeValue;
        foreach (SevenactiveBoxData boxData in m_activeData)
        {
            if (boxData.prizeState == ActivityPrizeState_Type.Not && value >= boxData.def.m_liveness)
            {
                boxData.prizeState = ActivityPrizeState_Type.Can;
                flag = true;
            }
        }

        if(flag)
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysActiveChange);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SevenDaysActiveReceiveReturn);
        }
    }

    /// <summary>
    /// Shared ordering for reward lists: the lower prizeState enum value comes first, then the
    /// lower index.
    /// </summary>
    public static int Comparison(SevenactiveData d1, SevenactiveData d2)
    {
        if (d1.prizeState != d2.prizeState)
        {
            return d1.prizeState.CompareTo(d2.prizeState);
        }

        return d1.index.CompareTo(d2.index);
    }
}
