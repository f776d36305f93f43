/*
 * Fills one row of a money ranking list from a RankingListData record and reports clicks through
 * the UIRankingListBroadcastEvent singleton. When the record is not null, Init stores it and
 * writes the rank, name, career, fighting, level, VIP and money labels, then activates the row.
 * Reset deactivates the row for reuse.
 */
using UnityEngine;
using SingleInstance;

public class MoneyListItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_rankingSprite;
    [SerializeField]
    private UILabel m_rankingLabel;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_career;
    [SerializeField]
    private UILabel m_fighting;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_vip;
    [SerializeField]
    private UILabel m_money;

    private RankingListData m_data;

    public RankingListData data
    {
        get
        {
            return m_data;
        }
    }

    public void Init(RankingListData data)
    {
        m_data = data;

        if (m_data != null)
        {
            // Ranks 1, 2 and 3 swap in a rank sprite and hide the number label. Every other value
            // shows the rank as text with the sprite hidden.
            if (m_data.ranking == 1)
            {
                m_rankingSprite.spriteName = "icon_1";
                m_rankingSprite.gameObject.SetActive(true);
                m_rankingLabel.gameObject.SetActive(false);
            }
            else if (m_data.ranking == 2)
            {
                m_rankingSprite.spriteName = "icon_2";
                m_rankingSprite.gameObject.SetActive(true);
                m_rankingLabel.gameObject.SetActive(false);
            }
            else if (m_data.ranking == 3)
            {
                m_rankingSprite.spriteName = "icon_3";
                m_rankingSprite.gameObject.SetActive(true);
                m_rankingLabel.gameObject.SetActive(false);
            }
            else
            {
                m_rankingLabel.text = m_data.ranking.ToString();
                m_rankingSprite.gameObject.SetActive(false);
                m_rankingLabel.gameObject.SetActive(true);
            }
            // The [u] and [/u] tags are NGUI label markup that underline the name.
            m_name.text = string.Format("[u]{0}[/u]", m_data.name);
            m_career.text = Helpers.GetCareer(m_data.career);
            m_fighting.text = m_data.fighting.ToString();
            m_level.text = m_data.level.ToString();
            if (m_data.vip > 0)
            {
                // D2 pads to at least two digits, so vip 5 reads "05" and 12 reads "12". Zero or a
                // negative vip leaves the label empty.
                m_vip.text = string.Format("{0:D2}", m_data.vip);
            }
            else
            {
                m_vip.text = string.Empty;
            }
            // Places the VIP label at half the width the name widget reports, with y and z at
            // zero; for example, a width of 120 puts it at x 60.
            m_vip.transform.localPosition = new Vector3(m_name.GetComponent<UIWidget>().localSize.x / 2, 0, 0f);
            // The money amount is formatted through UIHelper.MoneyTransform rather than written
            // with ToString like the other numbers.
            m_money.text = UIHelper.MoneyTransform(m_data.money, true);
        }

        gameObject.SetActive(true);
    }
    public void Reset()
    {
        gameObject.SetActive(false);
    }

    public void ButtonOnClick()
    {
        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent<Transform>(RankingListBroadcast.ItemButtonClick, transform);
    }

    public void NameOnClick()
    {
        // Uses NameButtonClickM, the money list's own name event, and passes this component.
        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent<MoneyListItem>(RankingListBroadcast.NameButtonClickM, this);
    }
}
