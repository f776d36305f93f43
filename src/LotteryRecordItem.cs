/*
 * Fills one bet row from a LotteryRecordData. Start sets the fixed titles. Init turns the bet
 * index into a group label and a choice label, and shows the order, odds, stake and winnings.
 * UnInit hides the row so LotteryRecord can reuse it.
 */
using SingleInstance;
using System;
using UnityEngine;

public class LotteryRecordItem : MonoBehaviour
{
    [SerializeField]
    UILabel m_orderTitle = null;
    [SerializeField]
    UILabel m_order = null;
    [SerializeField]
    UILabel m_index = null;
    [SerializeField]
    UILabel m_wish0 = null;
    [SerializeField]
    UILabel m_wish1 = null;
    [SerializeField]
    UILabel m_odds = null;
    [SerializeField]
    UILabel m_goldTitle = null;
    [SerializeField]
    UILabel m_gold = null;
    [SerializeField]
    UILabel m_winGoldTitle = null;
    [SerializeField]
    UILabel m_winGold = null;
    [SerializeField]
    GameObject m_line = null;

    /// <summary>
    /// Filled in Init by splitting a localized comma-separated list; the bet index divided by 14
    /// selects the entry.
    /// </summary>
    private string[] m_qiu = null;

    private void Start()
    {
        m_orderTitle.text = Helpers.Language(Define.ID_Lottery_OrderTitle);
        m_goldTitle.text = Helpers.Language(Define.ID_Lottery_GoldTitle);
        m_winGoldTitle.text = Helpers.Language(Define.ID_Lottery_WinGoldTitle);
    }

    /// <summary>
    /// Activates the row and hides the divider on the last row, where end is true. With null data
    /// the labels keep whatever text they had before.
    /// </summary>
    public void Init(LotteryRecordData data, bool end)
    {
        this.gameObject.SetActive(true);

        m_line.SetActive(!end);

        if (data != null)
        {
            m_order.text = data.order.ToString();

            m_qiu = Helpers.Language(Define.ID_Lottery_QiuList).Split(',');

            // Indexes 70 to 73 show a single group label and hide both wish labels.
            switch (data.index)
            {
                case 70:
                    m_wish0.gameObject.SetActive(false);
                    m_wish1.gameObject.SetActive(false);
                    m_index.text = Helpers.Language(Define.ID_Lottery_Bigs);
                    break;
                case 71:
                    m_wish0.gameObject.SetActive(false);
                    m_wish1.gameObject.SetActive(false);
                    m_index.text = Helpers.Language(Define.ID_Lottery_Smalls);
                    break;
                case 72:
                    m_wish0.gameObject.SetActive(false);
                    m_wish1.gameObject.SetActive(false);
                    m_index.text = Helpers.Language(Define.ID_Lottery_Singles);
                    break;
                case 73:
                    m_wish0.gameObject.SetActive(false);
                    m_wish1.gameObject.SetActive(false);
                    m_index.text = Helpers.Language(Define.ID_Lottery_Doubles);
                    break;
                default:
                    // Other indexes split into a group and a choice. Index 33 gives 33 / 14 = 2,
                    // so m_qiu[2] fills the number label, and 33 % 14 = 5 falls to the default
                    // case and shows 5 - 4 = 1 in m_wish0. m_qiu needs more than index / 14
                    // entries.
                    int index = data.index / 14;
                    m_index.text = string.Format(Helpers.Language(Define.ID_Lottery_QiuNumber), m_qiu[index]);
                    index = data.index % 14;
                    // Remainders 0 to 3 show a word in m_wish1, and 4 to 13 show the digits 0 to 9
                    // in m_wish0.
                    switch (index)
                    {
                        case 0:
                            m_wish0.gameObject.SetActive(false);
                            m_wish1.gameObject.SetActive(true);
                            m_wish1.text = Helpers.Language(Define.ID_Lottery_Big);
                            break;
                        case 1:
                            m_wish0.gameObject.SetActive(false);
                            m_wish1.gameObject.SetActive(true);
                            m_wish1.text = Helpers.Language(Define.ID_Lottery_Small);
                            break;
                        case 2:
                            m_wish0.gameObject.SetActive(false);
                            m_wish1.gameObject.SetActive(true);
                            m_wish1.text = Helpers.Language(Define.ID_Lottery_Single);
                            break;
                        case 3:
                            m_wish0.gameObject.SetActive(false);
                            m_wish1.gameObject.SetActive(true);
                            m_wish1.text = Helpers.Language(Define.ID_Lottery_Double);
                            break;
                        default:
                            m_wish0.gameObject.SetActive(true);
                            m_wish1.gameObject.SetActive(false);
                            m_wish0.text = (index - 4).ToString();
                            break;
                    }
                    break;
            }

            // Odds are shown with three decimals, so 1.9 shows as 1.900. The winnings label uses
            // the same odds through winGold.
            m_odds.text = string.Format("{0:F3}", data.obbs);
            m_gold.text = data.gold.ToString();
            m_winGold.text = data.winGold.ToString();
        }
    }

    /// <summary>
    /// Deactivates the row so the list can reuse it.
    /// </summary>
    public void UnInit()
    {
        this.gameObject.SetActive(false);
    }
}
