/*
 * Fills one draw row with its period, time, each drawn number, their sum and the big/small and
 * single/double labels that the sum decides; UnInit hides the row for reuse.
 */
using SingleInstance;
using System;
using UnityEngine;

public class LotteryResultItem : MonoBehaviour
{
    [SerializeField]
    UILabel m_periods = null;
    [SerializeField]
    UILabel m_time = null;
    [SerializeField]
    UILabel[] m_number = null;
    [SerializeField]
    UILabel m_count = null;
    [SerializeField]
    UILabel m_bigOrSmall = null;
    [SerializeField]
    UILabel m_singleOrDouble = null;
    [SerializeField]
    GameObject m_line = null;

    public void Init(LotteryResultItemData data, bool end)
    {
        this.gameObject.SetActive(true);

        m_line.SetActive(!end);

        if (data != null)
        {
            m_periods.text = data.periods.ToString();

            DateTime time = Helpers.GMT.AddSeconds((double)data.time);
            // Hour and minute are joined as plain integers, so 14 and 7 show as 14:7.
            m_time.text = time.Hour + ":" + time.Minute;

            // data.number needs at least as many entries as there are m_number labels. With labels
            // showing 5, 9 and 9 the sum is 23, which reaches the Big threshold, and because it is
            // odd the row shows Single.
            int count = 0;
            for(int i = 0;i < m_number.Length;i++)
            {
                count += data.number[i];
                m_number[i].text = data.number[i].ToString();
            }

            m_count.text = count.ToString();
            m_bigOrSmall.text = Helpers.Language(count >= 23 ? Define.ID_Lottery_Big : Define.ID_Lottery_Small);
            m_singleOrDouble.text = Helpers.Language(count % 2 == 1 ? Define.ID_Lottery_Single : Define.ID_Lottery_Double);
        }
    }

    public void UnInit()
    {
        this.gameObject.SetActive(false);
    }
}
