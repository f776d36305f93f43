/*
 * Holds one draw result, with its period, its time in seconds and the drawn numbers; count adds
 * the numbers up on every read.
 */
using UnityEngine;

public class LotteryResultItemData
{
    private long m_periods = 0L;
    private long m_time = 0L;
    private int[] m_number = null;

    public long periods
    {
        get { return m_periods; }
        set { m_periods = value; }
    }

    public long time
    {
        get { return m_time; }
        set { m_time = value; }
    }

    public int[] number
    {
        set { m_number = value; }
        get { return m_number; }
    }

    /// <summary>
    /// Throws if number was never set, and an empty array gives 0.
    /// </summary>
    public int count
    {
        get
        {
            int count = 0;
            for (int i = 0; i < m_number.Length; i++)
            {
                count += m_number[i];
            }

            return count;
        }
    }
}
