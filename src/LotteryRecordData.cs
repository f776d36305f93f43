/*
 * Holds one bet record; the payout odds and the won gold are worked out from the bet index and
 * gold every time they are read.
 */
using UnityEngine;

public class LotteryRecordData
{
    private long m_order = 0L;
    private int m_gold = 0;
    private int m_winGold = 0;
    private int m_index = 0;
    private float m_obbs = 0.0f;

    public long order
    {
        get { return m_order; }
        set { m_order = value; }
    }

    public int gold
    {
        get { return m_gold; }
        set { m_gold = value; }
    }

    /// <summary>
    /// The result is rounded up. For example, 100 gold at odds 1.955 gives 195.5, which becomes
    /// 196.
    /// </summary>
    public int winGold
    {
        get { return Mathf.CeilToInt(m_gold * obbs); }
    }

    public int index
    {
        get { return m_index; }
        set { m_index = value; }
    }

    /// <summary>
    /// Odds come from two shared values on LotteryActivityData. Indexes 70 to 73, and any index
    /// whose remainder by 14 is 0 to 3, use m_odds0, and all others use m_odds1. For example, 16 %
    /// 14 = 2 gives m_odds0 and 19 % 14 = 5 gives m_odds1. m_obbs is overwritten on every read.
    /// </summary>
    public float obbs
    {
        get
        {
            switch (m_index)
            {
                case 70: case 71: case 72: case 73:
                    m_obbs = LotteryActivityData.m_odds0;
                    break;
                default:
                    int index = m_index % 14;
                    switch (index)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            m_obbs = LotteryActivityData.m_odds0;
                            break;
                        default:
                            m_obbs = LotteryActivityData.m_odds1;
                            break;
                    }
                    break;
            }

            return m_obbs;
        }
    }
}
