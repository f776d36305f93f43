/*
 * A plain mutable record for one of today's lottery results; each property is backed by a private
 * field with no validation. LotteryTodayResultItem.Init reads every property to fill a row.
 */
using UnityEngine;

public class LotteryTodayResultItemData 
{
    long m_order;
    public long order
    {
        set
        {
            m_order = value;
        }
        get
        {
            return m_order;
        }
    }

    long m_time;
    public long time
    {
        set
        {
            m_time = value;
        }
        get
        {
            return m_time;
        }
    }

    long m_periods;
    public long periods
    {
        set
        {
            m_periods = value;
        }
        get
        {
            return m_periods;
        }
    }

    /// <summary>
    /// A play-way code decoded by LotteryTodayResultItem.Init: 70 to 73 are special cases, and
    /// other values are split by 14.
    /// </summary>
    int m_index;
    public int index
    {
        set
        {
            m_index = value;
        }
        get
        {
            return m_index;
        }
    }

    int m_gold;
    public int gold
    {
        set
        {
            m_gold = value;
        }
        get
        {
            return m_gold;
        }
    }

    int m_result;
    public int result
    {
        set
        {
            m_result = value;
        }
        get
        {
            return m_result;
        }
    }
}
