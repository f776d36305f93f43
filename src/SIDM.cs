/*
 * Holds a month of 28 daily sign-in entries and the streak rewards. The constructor builds one
 * SIID per day and an SSID for each day whose def carries a streak award. InitSignIn and
 * InitSerialState load states from int bit masks, SetOrder picks today's day, and the reset and
 * success methods move states between NotCanSignIn, CanSignIn and YetSignIn. ReminderCheck stores
 * the reminder flag and broadcasts it on SignIn_Reminder, while the SignIn panel reads entries
 * through Get, GetSerial and SignInDay.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 签到管理类
/// </summary>
public class SIDM : SingleInstance.SingleInstance<SIDM> 
{
    //当前签到
    private int m_order = 0;

    //连续签到天数
    private int m_serialSignIn = 0;
    
    //签到月份数据
    private SIID[] m_data = new SIID[28];

    //连续签到数据
    private List<SSID> m_serial = new List<SSID>(4);

    //签到提醒
    private bool m_reminder = false;

    //构造
    public SIDM()
    {
        // Empty SIIDs are created up front, so every order from 1 to 28 has an object before
        // InitSignIn or ResetByMonth fills it.
        for (int i = 0; i < m_data.Length; i++)
        {
            SIID sign = new SIID();
            m_data[i] = sign;
        }
        for (int i = 0; i < 28; i++)
        {
            // Ids 1 to 28 are requested in ascending order, so m_serial keeps that order, which
            // InitSerialState relies on; a missing def or an empty streak award adds no entry.
            SignInActivityDef data = SingleInstance.SingleInstance<SignInActivityDefManager>.instance.GetDataByID(i+1);
            if (data != null && !string.IsNullOrEmpty(data.m_c_awardItems))
            {
                SSID serial = new SSID(data.m_id, data.m_c_awardItems);
                m_serial.Add(serial);
            }
        }
    }

    //当前签到
    public int order
    {
        get { return m_order; }
    }

    //当前连续签签到天数
    public int serialSignIn
    {
        get { return m_serialSignIn; }

        set { m_serialSignIn = value; }
    }

    /// <summary>
    /// 签到提醒
    /// </summary>
    public bool reminder
    {
        get { return m_reminder; }

        set { m_reminder = value; }
    }

    /// <summary>
    /// 初始化签到状态
    /// </summary>
    /// <param name="sign">bit</param>
    public void InitSignIn(int sign)
    {
        for (int i = 0; i < m_data.Length; i++)
        {
            // Bit n of sign stands for day n, and bit 0 is never read. Example: sign = 6 (bits 1
            // and 2) gives days 1 and 2 YetSignIn and days 3 to 28 NotCanSignIn; the largest mask,
            // 2^28, still fits in an int.
            m_data[i].Init(i + 1, ((sign & (int)Math.Pow(2, i + 1)) != (int)Math.Pow(2, i + 1) ? SignInState_Type.NotCanSignIn : SignInState_Type.YetSignIn));
        }
    }

    /// <summary>
    /// 设置签到天数
    /// </summary>
    /// <param name="order"></param>
    public void SetOrder(int order)
    {
        m_order = order;
        SIID sign = Get(m_order);
      
        // Only a NotCanSignIn day is opened; a YetSignIn day stays signed, and an order outside 1
        // to 28 is stored without touching any entry.
        if (sign != null && sign.state == SignInState_Type.NotCanSignIn)
        {
            sign.SetState(SignInState_Type.CanSignIn);

            // The field is set directly, so unlike ReminderCheck no SignIn_Reminder event is
            // raised here.
            m_reminder = true;
        }
    }

    /// <summary>
    /// 设置连续签到天数
    /// </summary>
    /// <param name="days"></param>
    public void SetSerialDays(int days)
    {
        m_serialSignIn = days;
    }

    /// <summary>
    /// 初始化签到状态
    /// </summary>
    /// <param name="sign"></param>
    public void InitSerialState(int sign)
    {
        int index = 0;

        for (int i = 0; i < 28; i++)
        {
            // index only moves forward on a match, so entries pair with days in list order.
            // Example: streak days 7, 14 and 28 with only bit 7 set leave the first YetSignIn and
            // the other two NotCanSignIn.
            if (index < m_serial.Count && i + 1 == m_serial[index].serialDays)
            {
                m_serial[index++].SetState(((sign & (int)Math.Pow(2, i + 1)) != (int)Math.Pow(2, i + 1) ? SignInState_Type.NotCanSignIn : SignInState_Type.YetSignIn));
            }
        }
    }

    /// <summary>
    /// 获取签到数据
    /// </summary>
    /// <param name="order"></param>
    public SIID Get(int order)
    {
        // order is 1-based; 0, negatives or anything over 28 return null rather than throwing.
        return (order >= 1 && order <= m_data.Length ? m_data[order - 1] : null);
    }

    /// <summary>
    /// 获取连续签到数据
    /// </summary>
    /// <param name="index"></param>
    public SSID GetSerial(int index)
    {
        // index is 0-based into the streak list, so the SignIn panel can ask for more slots than
        // there are entries and get null.
        return (index < 0 || index >= m_serial.Count ? null : m_serial[index]);
    }

    /// <summary>
    /// 获取当前天签到数据
    /// </summary>
    /// <returns></returns>
    public SIID GetCurrentSIID()
    {
        return Get(m_order);
    }

    /// <summary>
    /// 获取当前月签到天数
    /// </summary>
    /// <returns></returns>
    public int SignInDay()
    {
        int days = 0;
        for (int i = 0; i < m_data.Length; i++)
        {
            // Only YetSignIn entries count, so today's CanSignIn day is left out until
            // SignInSuccess marks it.
            if (m_data[i].state == SignInState_Type.YetSignIn)
            {
                days++;
            }
        }
        return days;
    }

    /// <summary>
    /// 按天重置
    /// </summary>
    public void ResetByDay()
    {
        SIID sign = Get(m_order);
        
        // Nothing changes unless today is already signed; an unsigned day stays the current one
        // across the day boundary.
        if (sign != null && sign.state == SignInState_Type.YetSignIn)
        {
            // The order never moves past 28, the table size.
            if (m_order >= 1 && m_order < m_data.Length)
            {
                m_order++;
            }
            sign = Get(m_order);

            if (sign != null)
            {
                sign.SetState(SignInState_Type.CanSignIn);
            }
            // The reminder is raised and broadcast whenever today had been signed.
            ReminderCheck(true);
        }
    }

    /// <summary>
    /// 按月重置
    /// </summary>
    public void ResetByMonth()
    {
        // Month restart: day 1 becomes CanSignIn, days 2 to 28 NotCanSignIn, the streak count goes
        // to 0 and every streak reward goes back to NotCanSignIn.
        m_order = 1;
        for (int i = 0; i < m_data.Length; i++)
        {
            m_data[i].Init(i + 1, SignInState_Type.NotCanSignIn);
        }
        SIID sign = Get(m_order);

        if (sign != null)
        {
            sign.SetState(SignInState_Type.CanSignIn);
        }
        m_serialSignIn = 0;

        //连续签到奖励
        for (int i = 0; i < m_serial.Count; i++)
        {
            m_serial[i].SetState(SignInState_Type.NotCanSignIn);
        }
        ReminderCheck(true);
    }

    /// <summary>
    /// 签到成功
    /// </summary>
    public void SignInSuccess(int order)
    {
        // The streak count goes up by one per successful sign-in; otherwise only SetSerialDays,
        // the setter and ResetByMonth change it.
        SingleInstance.SingleInstance<SIDM>.instance.serialSignIn += 1;

        SIID sign = Get(order);

        if (sign != null)
        {
            sign.SetState(SignInState_Type.YetSignIn);
        }
        // After signing, the reminder is cleared and the cleared value is broadcast.
        ReminderCheck(false);
    }

    /// <summary>
    /// 连续签到领奖成功
    /// </summary>
    /// <param name="order"></param>
    public void SerialSignInSuccess(int order)
    {
        SSID ssid = null;
        // The reward is found by its serialDays value, not by list index; an unknown day count
        // changes nothing.
        for (int i = 0; i < m_serial.Count; i++)
        {
            if (m_serial[i].serialDays == order)
            {
                ssid = m_serial[i];
                break;
            }
        }
        if (ssid != null)
        {
            ssid.SetState(SignInState_Type.YetSignIn);
        }
    }

    /// <summary>
    /// 设置签到提醒
    /// </summary>
    /// <param name="reminder"></param>
    public void ReminderCheck(bool reminder)
    {   
        m_reminder = reminder;

        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool>(UIEventEnum.SignIn_Reminder, m_reminder);
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
    }
}

/// <summary>
/// 签到物品
/// </summary>
public class SIID
{
    //签到天数
    private int m_order = 0;

    //签到状态
    private SignInState_Type m_state;

    //签到数据
    private SignInActivityDef m_data = null;

    //奖品
    private PropData m_prop = null;

    //构造
    public SIID()
    {
    }

    /// <summary>
    /// 签到天数
    /// </summary>
    public int order
    {
        get { return m_order; }
    }

    /// <summary>
    /// 签到状态
    /// </summary>
    public SignInState_Type state
    {
        get { return m_state; }
    }

    /// <summary>
    /// 签到数据
    /// </summary>
    public SignInActivityDef data
    {
        get { return m_data; }
    }

    /// <summary>
    /// 奖品
    /// </summary>
    public PropData prop
    {
        get { return m_prop; }
    }


    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="order"></param>
    /// <param name="state"></param>
    public void Init(int order, SignInState_Type state)
    {
        m_order = order;
        m_state = state;
        // The def is looked up with the day number as id; a missing def leaves m_data null and the
        // reward untouched.
        m_data = SingleInstance.SingleInstance<SignInActivityDefManager>.instance.GetDataByID(m_order);

        if (m_data != null)
        {
            // The first two comma fields are parsed as ints for PropData. With fewer fields, a
            // prop from an earlier Init is kept, and non-numeric fields make int.Parse throw.
            string[] award = m_data.m_awardItems.Split(',');

            if (award.Length > 1)
            {
                m_prop = new PropData(int.Parse(award[0]), int.Parse(award[1]), false);
            }
        }
    }

    /// <summary>
    /// 设置签到状态
    /// </summary>
    /// <param name="state"></param>
    public void SetState(SignInState_Type state)
    {
        m_state = state;
    }
}

/// <summary>
/// 连续签到物品
/// </summary>
public class SSID : PropData
{
    //连续签到天数
    private int m_serialDays = 0;

    //签到状态
    private bool m_sign = false;

    //签到状态
    private SignInState_Type m_state;

    //构造
    public SSID(int serialDays, string award)
    {
        m_serialDays = serialDays;
        string[] data = award.Split(',');

        // Needs at least two comma fields; otherwise the
        // base PropData is left unset.
        if (data.Length > 1)
        {
            Set(int.Parse(data[0]), int.Parse(data[1]), false);
        }
    }

    /// <summary>
    /// 连续签到天数
    /// </summary>
    public int serialDays
    {
        get { return m_serialDays; }
    }

    /// <summary>
    /// 签到状态
    /// </summary>
    public SignInState_Type state
    {
        get { return m_state; }
    }

    /// <summary>
    /// 设置签到状态
    /// </summary>
    /// <param name="state"></param>
    public void SetState(SignInState_Type state)
    {
        m_state = state;
    }
}
