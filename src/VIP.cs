/*
 * Each VIP holds one level's table def together with its one-time and daily reward lists and their
 * claim states. Every Init variant maps the level to a def ID through VIPHelper.GetID and then
 * looks the def up in VipDefManager. Init(id) only resolves the def. Init(id, state) also builds
 * the one-time rewards from m_awardItems and logs lookup failures instead of throwing. InitDaily
 * builds the daily rewards from m_awardItems_everyday with no catching, and setting the daily
 * state raises VipReminder so the UI can update its reminder.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityCommon.DebugTools;
using SingleInstance;

public class VIP
{
    VipDef m_info;

    int m_exp;
    int m_money;
    int m_cost;

    List<VipAward> m_vipReward;
    List<VipAward> m_dailyReward;

    public  VipAwardState_Type m_state;
    public VipAwardState_Type m_dailyState;
    public VIP()
    {

    }

    public int exp
    {
        get { return m_exp; }
        set { m_exp = value; }
    }
    public int money
    {
        get { return m_money; }
    }
    public int cost
    {
        get { return m_cost; }
    }
    public List<VipAward> vipReward
    {
        get { return m_vipReward; }
    }
    public VipAwardState_Type state
    {
        get { return m_state; }
    }
    public List<VipAward> DailyReward
    {
        get {  return m_dailyReward; }
    }
    public VipAwardState_Type dailyState
    {
        get { return m_dailyState; }
    }

    public void Init(int id)
    {
        
        int minValue = 0;
        try
        {
            // If GetID throws, the failure is logged and the lookup below still runs with minValue
            // 0.
            minValue = SingleInstance<VIPHelper>.instance.GetID(id);

        }
        catch (System.Exception)
        {
            DebugHelper.Log(DebugTypeEnum.Error, "+++++++min", true);
        }

        try
        {
            m_info = SingleInstance<VipDefManager>.instance.GetDataByID(minValue);

        }
        catch (System.Exception)
        {
            // On failure m_info keeps whatever def it held before.
            DebugHelper.Log(DebugTypeEnum.Error, "+++++++info", true);
        }

    }
    /// <summary>
    /// 只初始化VIP福利的数据
    /// </summary>
    /// <param name="id"></param>
    /// <param name="state"></param>
    public void Init(int id,VipAwardState_Type state)
    {

        // A new list is allocated on each call, so a list handed out earlier is not cleared by
        // Build.
        m_vipReward = new List<VipAward>();
        m_state = state;

        SetState(state);

        int minValue=0;
        try
        {
            minValue = SingleInstance<VIPHelper>.instance.GetID(id);

        }
        catch (System.Exception)
        {
            DebugHelper.Log(DebugTypeEnum.Error, "+++++++min", true);
        }

        try
        {
            m_info = SingleInstance<VipDefManager>.instance.GetDataByID(minValue);
            if (m_info != null)
            {
                // Build keeps only entries that have exactly three comma-separated fields.
                VipAward.Build(m_info.m_awardItems, ref m_vipReward);
            }

        }
        catch (System.Exception)
        {
            DebugHelper.Log(DebugTypeEnum.Error, "+++++++info", true);
        }
        

    }

    public void InitDaily(int id, VipAwardState_Type s)
    {
        m_dailyReward = new List<VipAward>();
        m_dailyState = s;

        SetDailyState(s);

        int minValue = 0;

        // Unlike the Init overloads, nothing is caught here, so a failing lookup throws to the
        // caller.
        minValue = SingleInstance<VIPHelper>.instance.GetID(id);

        m_info = SingleInstance<VipDefManager>.instance.GetDataByID(minValue);
        if (m_info != null)
        {
            VipAward.Build(m_info.m_awardItems_everyday, ref m_dailyReward);
        }
    }

    public void SetState(VipAwardState_Type state)
    {
        m_state = state;
    }
    public void SetDailyState(VipAwardState_Type state)
    {
        m_dailyState = state;

        // Every daily state change fires VipReminder, so InitGetDailyAward raises it once per
        // level.
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.VipReminder);
        
    }

    public bool CanLevelUP()
    {
        // True while the level is below the last table index: with 16 rows, level 14 can level up
        // and level 15 cannot. m_info must already be set.
        return m_info.m_viplevel < SingleInstance<VipDefManager>.instance.data.Count-1;//最大的VIP池 读表的时候不会改变
    }

    public VipDef GetInfo()
    {
        return m_info;
    }
}
