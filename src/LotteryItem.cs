/*
 * Represents one bettable entry with a label, an odds value and a stake input. Init sets the label
 * from the index in the same way as the confirmation row and chooses one of two odds values held
 * on LotteryActivityData. stakeGold and obbs parse the current input and odds text on each read.
 * OnSelectIsContinue, hooked to the input's selection, fills in the preset stake when preset mode
 * is on and puts non-numeric text back to 0.
 */
using UnityEngine;

public class LotteryItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_l0;
    [SerializeField]
    private UILabel m_l1;
    [SerializeField]
    private UILabel m_odds;
    [SerializeField]
    private UIInput m_input;

    /// <summary>
    /// When this is set in the inspector, Start calls Init with the serialized m_index. Grid items
    /// are initialised by LotteryHome.OnShow instead.
    /// </summary>
    [SerializeField]
    private bool m_init;
    [SerializeField]
    private int m_index;

    public int index
    {
        get
        {
            return m_index;
        }
    }

    public int stakeGold
    {
        get
        {
            // Text that does not parse gives 0, so an empty or garbled input counts as no stake.
            int ret = 0;
            int.TryParse(m_input.value, out ret);
            return ret;
        }
    }

    public float obbs
    {
        get
        {
            // Reads back the text Init wrote into m_odds; float.Parse throws on text that is not a
            // number.
            return float.Parse(m_odds.text);
        }
    }

    void Start()
    {
        m_input.onSelectIsContinue = OnSelectIsContinue;
        // Starting at "0" keeps the item out of a bet until the player enters a value.
        m_input.value = "0";

        if(m_init)
        {
            Init(m_index);
        }
    }

    public void Init(int index)
    {
        m_index = index;
        gameObject.SetActive(true);
        switch (m_index)
        {
            case 70:
                m_l0.gameObject.SetActive(true);
                m_l1.gameObject.SetActive(false);
                m_l0.text = Helpers.Language(Define.ID_Lottery_Bigs);
                m_odds.text = LotteryActivityData.m_odds0.ToString();
                break;
            case 71:
                m_l0.gameObject.SetActive(true);
                m_l1.gameObject.SetActive(false);
                m_l0.text = Helpers.Language(Define.ID_Lottery_Smalls);
                m_odds.text = LotteryActivityData.m_odds0.ToString();
                break;
            case 72:
                m_l0.gameObject.SetActive(true);
                m_l1.gameObject.SetActive(false);
                m_l0.text = Helpers.Language(Define.ID_Lottery_Singles);
                m_odds.text = LotteryActivityData.m_odds0.ToString();
                break;
            case 73:
                m_l0.gameObject.SetActive(true);
                m_l1.gameObject.SetActive(false);
                m_l0.text = Helpers.Language(Define.ID_Lottery_Doubles);
                m_odds.text = LotteryActivityData.m_odds0.ToString();
                break;
            default:
                // Remainders 0 to 3 get word labels and m_odds0. Remainders 4 to 13 show remainder
                // minus 4 with m_odds1, so index 18 shows 0 and index 27 shows 9.
                index = m_index % 14;
                switch (index)
                {
                    case 0:
                        m_l0.gameObject.SetActive(true);
                        m_l1.gameObject.SetActive(false);
                        m_l0.text = Helpers.Language(Define.ID_Lottery_Big);
                        m_odds.text = LotteryActivityData.m_odds0.ToString();
                        break;
                    case 1:
                        m_l0.gameObject.SetActive(true);
                        m_l1.gameObject.SetActive(false);
                        m_l0.text = Helpers.Language(Define.ID_Lottery_Small);
                        m_odds.text = LotteryActivityData.m_odds0.ToString();
                        break;
                    case 2:
                        m_l0.gameObject.SetActive(true);
                        m_l1.gameObject.SetActive(false);
                        m_l0.text = Helpers.Language(Define.ID_Lottery_Single);
                        m_odds.text = LotteryActivityData.m_odds0.ToString();
                        break;
                    case 3:
                        m_l0.gameObject.SetActive(true);
                        m_l1.gameObject.SetActive(false);
                        m_l0.text = Helpers.Language(Define.ID_Lottery_Double);
                        m_odds.text = LotteryActivityData.m_odds0.ToString();
                        break;
                    default:
                        m_l0.gameObject.SetActive(false);
                        m_l1.gameObject.SetActive(true);
                        m_l1.text = (index - 4).ToString();
                        m_odds.text = LotteryActivityData.m_odds1.ToString();
                        break;
                }
                break;
        }
    }

    public void ResetInput()
    {
        m_input.value = "0";
    }

    /// <summary>
    /// The return value tells the input whether to carry on with the selection. It is false only
    /// when preset mode is on and the field reads 0; in that case the preset gold has just been
    /// written in and the UICamera selection cleared.
    /// </summary>
    bool OnSelectIsContinue(bool isSelect)
    {
        bool ret = true;
        if(isSelect)
        {
            LotteryActivityData l = (SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Lottery) as LotteryActivityData);
            if (l != null && l.preset)
            {
                int gold = 0;
                if (!int.TryParse(m_input.value, out gold))
                {
                    ResetInput();
                }
                else
                {
                    if (gold == 0)
                    {
                        m_input.value = l.presetGold.ToString();
                        UICamera.selectedObject = null;
                        ret = false;
                    }
                }
            }
        }
        else
        {
            // On deselect, any non-numeric entry is put back to "0"; a valid number, including a
            // negative one, stays as typed.
            int gold = 0;
            if (!int.TryParse(m_input.value, out gold))
            {
                ResetInput();
            }
        }

        return ret;
    }
}
