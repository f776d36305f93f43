/*
 * Fills one row of the bet confirmation list from a LotteryItem: its odds, its stake and a text
 * label derived from the item's index. Indexes 70 to 73 are whole-draw bets shown with one label
 * in m_l. Lower indexes are split into a ball name and a bet type, and the type is shown either as
 * a word in m_l0 or as a digit in m_l1.
 */
using UnityEngine;

public class LotteryConfirmItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_l;
    [SerializeField]
    private UILabel m_l0;
    [SerializeField]
    private UILabel m_l1;
    [SerializeField]
    private UILabel m_odds;
    [SerializeField]
    private UILabel m_input;
    [SerializeField]
    private GameObject m_line;

    private LotteryItem m_item;

    public void Init(LotteryItem item, bool end)
    {
        gameObject.SetActive(true);

        // The divider line is shown under every row except the last one.
        m_line.SetActive(!end);

        m_item = item;
        m_odds.text = m_item.obbs.ToString();
        m_input.text = m_item.stakeGold.ToString();
        switch (m_item.index)
        {
            case 70:
                m_l0.gameObject.SetActive(false);
                m_l1.gameObject.SetActive(false);
                m_l.text = Helpers.Language(Define.ID_Lottery_Bigs);
                break;
            case 71:
                m_l0.gameObject.SetActive(false);
                m_l1.gameObject.SetActive(false);
                m_l.text = Helpers.Language(Define.ID_Lottery_Smalls);
                break;
            case 72:
                m_l0.gameObject.SetActive(false);
                m_l1.gameObject.SetActive(false);
                m_l.text = Helpers.Language(Define.ID_Lottery_Singles);
                break;
            case 73:
                m_l0.gameObject.SetActive(false);
                m_l1.gameObject.SetActive(false);
                m_l.text = Helpers.Language(Define.ID_Lottery_Doubles);
                break;
            default:
                // Lower indexes come in blocks of 14 per ball. index / 14 selects the ball name
                // from the comma-separated list, and index % 14 selects the bet within that ball;
                // for example, index 23 gives list entry 1 and remainder 9.
                int index = m_item.index / 14;
                m_l.text = string.Format(Helpers.Language(Define.ID_Lottery_QiuNumber), Helpers.Language(Define.ID_Lottery_QiuList).Split(new char[] { ',' })[index]);
                index = m_item.index % 14;
                // Remainders 0 to 3 show a word in m_l0. Remainders 4 to 13 show remainder minus 4
                // in m_l1, so remainder 9 displays 5.
                switch (index)
                {
                    case 0:
                        m_l0.gameObject.SetActive(true);
                        m_l1.gameObject.SetActive(false);
                        m_l0.text = Helpers.Language(Define.ID_Lottery_Big);
                        break;
                    case 1:
                        m_l0.gameObject.SetActive(true);
                        m_l1.gameObject.SetActive(false);
                        m_l0.text = Helpers.Language(Define.ID_Lottery_Small);
                        break;
                    case 2:
                        m_l0.gameObject.SetActive(true);
                        m_l1.gameObject.SetActive(false);
                        m_l0.text = Helpers.Language(Define.ID_Lottery_Single);
                        break;
                    case 3:
                        m_l0.gameObject.SetActive(true);
                        m_l1.gameObject.SetActive(false);
                        m_l0.text = Helpers.Language(Define.ID_Lottery_Double);
                        break;
                    default:
                        m_l0.gameObject.SetActive(false);
                        m_l1.gameObject.SetActive(true);
                        m_l1.text = (index - 4).ToString();
                        break;
                }
                break;
        }

    }

    /// <summary>
    /// Hides the row; OnInit uses this for rows beyond the current bet count.
    /// </summary>
    public void UnInit()
    {
        gameObject.SetActive(false);
    }
}
