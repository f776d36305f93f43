/*
 * VIPHelper is the client-side store of VIP state. It holds a level-to-def-ID map decoded from
 * global variable def 1, one VIP object per row of the VIP def table, two first-pay records and
 * the claim flags. Server bitmasks are unpacked by InitGetAward, InitGetDailyAward and
 * SetFirstPayAward, which set states on the shared objects and raise UI events. GetID maps a level
 * to its def ID, and BuyMoney, PriviMoney and RefExpreelTimes read def fields through it.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using SingleInstance;

public class VIPHelper:SingleInstance<VIPHelper>

{
    public bool m_dailyGet = false;//是否已经领取每日奖励

    private bool m_PriGet = false;//是否已经领取VIP特权

    private bool m_reminder;//是否显示红点提示

    private FirstPayData m_firstpayPrizeData;

    public int expreefNum;//体验符咒匹配字典ID

    private int m_guestState = 0;//1:已激活 2:未激活，混服状态：4 | 1 : 已激活 ; 4 | 2 : 未激活

    /// <summary>
    /// 匹配VIP等级对应的表字段 一一对应[内为TOTALGOLD]
    /// </summary>
    public Dictionary<byte, int> MoneyValueInterval = new Dictionary<byte, int>();

    /// <summary>
    /// 玩家对应TOTAL_GOLD
    /// </summary>
    public int money = 1;

    #region Datas
    /// <summary>
    /// 所有VIP数据，先把竖列的VIP奖励池子初始化出来
    /// </summary>
    VIP[] m_datas = new VIP[SingleInstance<VipDefManager>.instance.data.Count];

    /// <summary>
    /// 首充充值按钮状态
    /// </summary>
    FirstPayData[] m_payDatas = new FirstPayData[2];
    #endregion

    #region Property
    public int guestState { get { return m_guestState; } set { m_guestState = value; } }

    public VIP[] Datas
    {
        get
        {
            return m_datas;
        }
    }

    public FirstPayData[] PayDatas
    {
        get
        {
            return m_payDatas;
        }
    }

    public bool DailyGet
    {
        get { return m_dailyGet; }
        // Fires VipReminder on every assignment, even when the value is unchanged.
        set
        {
            m_dailyGet = value;

            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.VipReminder);
        }
    }

    public FirstPayData FirstpayPrizeData
    {
        get { return m_firstpayPrizeData; }
        set { m_firstpayPrizeData = value; }

    }
    #endregion

    #region Public Function
    public VIPHelper()
    {
        // If global def 1 is missing, MoneyValueInterval stays empty and GetID yields 0 for every
        // level.
        GlobalVariableDef def = SingleInstance<GlobalVariableDefManager>.instance.GetDataByID(1);
        if (def != null)
        {
            MoneyValueInterval = SingleInstance<Helpers>.instance.DecodeToNpcServices(def.m_money);
        }

        {
            VIP vip;
			// Every slot is filled so Datas[i] is never null; the array length was fixed from the
			// def table count when the field was initialized.
			for (int i = 0; i < m_datas.Length; i++)
			{
				vip = new VIP();
				m_datas[i] = vip;
			}
        }

        {
            FirstPayData payData;
            for (int i = 0; i < m_payDatas.Length; i++)
            {
                // First-pay records take IDs 1 and 2 for array slots 0 and 1.
                payData = new FirstPayData(i + 1);
                m_payDatas[i] = payData;
            }
        }
    }


    /// <summary>
    /// 充值信息刷新
    /// </summary>
    /// <param name="state"></param>
    public void RefshPayListFirstSingle(int state)
    {
        // Sets the player flag, then rebroadcasts the current pay list so listening nodes redraw
        // with it.
        SingleInstance<GameGlobalData>.instance.playerData.DoubleSingle = state;

        SingleInstance<UIVipPrepaidBroadcastEvent>.instance.OnEvent<List<Pay>>(VIPBroadcast.Refresh_PaidNode, SingleInstance<VipPayManager>.instance.PayList);
    }




    /// <summary>
    /// 初始化获取VIP奖励
    /// </summary>
    /// <param name="state"></param>
    public void InitGetAward(int state)
    {

        // Level 0 gets only its def. Level i reads bit i-1 of state and becomes 2 when the bit is
        // set, 1 otherwise; state 5 (binary 101) gives level 1 → 2, level 2 → 1, level 3 → 2.
        m_datas[0].Init(0);

        for (int i = 1; i < m_datas.Length; i++)
        {
			m_datas[i].Init(i, (VipAwardState_Type)((state & (int)Math.Pow(2, i - 1)) != (int)Math.Pow(2, i - 1) ? 1 : 2));
        }

    }


    /// <summary>
    /// 初始断线重连后每日奖励的标记
    /// </summary>
    /// <param name="state"></param>
    public void InitGetDailyAward(int state)
    {

        m_datas[0].Init(0);

        // State 1 means today's daily reward is unclaimed; any other value marks it claimed and
        // sets every level to IsGet.
        DailyGet = state == 1 ? false : true;

        for (int i = 1; i < m_datas.Length; i++)
        {
            if (state == 1)
            {
                // Levels up to the player's current VIP level can claim, and higher levels cannot.
                if (i <= SingleInstance<GameGlobalData>.instance.playerData.m_vipLevel)
                {
                    m_datas[i].InitDaily(i, VipAwardState_Type.CanGet);
                }
                else
                {
                    m_datas[i].InitDaily(i, VipAwardState_Type.CantGet);
                }
            }
            else
            {
                m_datas[i].InitDaily(i, VipAwardState_Type.IsGet);
            }
        }

    }

    /// <summary>
    /// 设置首充标记
    /// </summary>
    /// <param name="state"></param>
    public void SetFirstPayAward(int state)
    {
        FistPayPrizeState_Type single;
        {
            
            for (int i = 0; i < PayDatas.Length; i++)
            {
                // Because the cast binds before the addition, the first mask is 2^(2i)+2i, which
                // is 1 for record 0 and 6 for record 1; the value is 0 unless all bits of the mask
                // are set. Only when that yields Can is bit 2^(2i+1) tested, giving 1 if clear and
                // 2 if set.
                single = (FistPayPrizeState_Type)((state & (int)Math.Pow(2, i * 2) + 2 * i) != Math.Pow(2, i * 2) + 2 * i ? 0 : 1);
                if (single == FistPayPrizeState_Type.Can)
                {
                    single = (FistPayPrizeState_Type)((state & (int)Math.Pow(2, 2 * i + 1)) != Math.Pow(2, 2 * i + 1) ? 1 : 2);
                }

                PayDatas[i].prizeState = single;
            }
        }


        // The button follows record 1 until its state is Yet, then switches to record 2, whose
        // state is copied only if its def exists.
        if (PayDatas[0].prizeState != FistPayPrizeState_Type.Yet)
        {
            m_firstpayPrizeData = new FirstPayData(1);
            m_firstpayPrizeData.prizeState = PayDatas[0].prizeState;
        }
        else
        {
            m_firstpayPrizeData = new FirstPayData(2);
            if (m_firstpayPrizeData.def != null)
            {
                m_firstpayPrizeData.prizeState = PayDatas[1].prizeState;
            }
        }


        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FirstPayBtnState);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FirstPayStateChange);

        // FirstPayInit is raised only when the chosen record has a def.
        if (m_firstpayPrizeData.def != null)
        {
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FirstPayInit);
        }
    }

    /// <summary>
    /// 初始化混服vip体验卡状态
    /// </summary>
    /// <param name="state"></param>
    public void InitVIPGuest( int state) 
	{
        // The state is passed through unchanged; its encoding follows the m_guestState comment.
        SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.VIPGuest_BtnState, state);
    }


    /// <summary>
    /// 获取VIP匹配字典ID
    /// </summary>
    /// <param name="vipLv"></param>
    /// <returns></returns>
    public int GetID(int vipLv)
    {
        // TryGetValue writes into the public money field, so each call overwrites it, and an
        // unknown level leaves it at 0.
        MoneyValueInterval.TryGetValue((byte)vipLv, out money);
        return money;
    }


    /// <summary>
    /// 获取购买钱数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int BuyMoney(int id)
    {
        // Throws if no def exists for the mapped ID.
        return SingleInstance<VipDefManager>.instance.GetDataByID(GetID(id)).m_buygold;
    }

    /// <summary>
    /// 获取升级到当前VIP需要多少
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int PriviMoney(int id)
    {
        return SingleInstance<VipDefManager>.instance.GetDataByID(GetID(id)).m_money;
    }

    /// <summary>
    /// 获取符咒体验次数
    /// </summary>
    /// <param name="level"></param>
    public void RefExpreelTimes(int level)
    {
        // The result is stored in expreefNum rather than returned.
        expreefNum = SingleInstance<VipDefManager>.instance.GetDataByID(GetID(level)).m_expreel_times;
    }

    /// <summary>
    /// VIP改变
    /// </summary>
    /// <param name="vipLevel"></param>
    public void VipChange(int vipLevel)
    {
        
    }
    #endregion





}
