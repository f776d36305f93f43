/*
 * Fills one row of a faction ranking list from a RankingListData record and passes the row's
 * clicks on to the shared UIRankingListBroadcastEvent instance. Init has to run before the row
 * shows anything. It stores the record, writes the labels and activates the row. Reset hides the
 * row again so it can be reused.
 */
using UnityEngine;
using SingleInstance;

public class FactionListItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_rankingSprite;
    [SerializeField]
    private UILabel m_rankingLabel;
    [SerializeField]
    private UILabel m_fighting;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_faction;
    [SerializeField]
    private UILabel m_number;

    /// <summary>
    /// Holds the record last passed to Init. It may be null, and then the labels keep whatever text
    /// they showed before.
    /// </summary>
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
            // Ranks 1 to 3 show a sprite named after the rank and hide the number label. Any other
            // rank, including 0 or a negative value, shows the number as text with the sprite
            // hidden.
            switch (m_data.ranking)
            {
                case 1:
                    m_rankingSprite.spriteName = "icon_1";
                    m_rankingSprite.gameObject.SetActive(true);
                    m_rankingLabel.gameObject.SetActive(false);
                    break;
                case 2:
                    m_rankingSprite.spriteName = "icon_2";
                    m_rankingSprite.gameObject.SetActive(true);
                    m_rankingLabel.gameObject.SetActive(false);
                    break;
                case 3:
                    m_rankingSprite.spriteName = "icon_3";
                    m_rankingSprite.gameObject.SetActive(true);
                    m_rankingLabel.gameObject.SetActive(false);
                    break;
                default:
                    m_rankingLabel.text = m_data.ranking.ToString();
                    m_rankingSprite.gameObject.SetActive(false);
                    m_rankingLabel.gameObject.SetActive(true);
                    break;
            }
            m_faction.text = m_data.faction;
            m_level.text = m_data.level.ToString();
            m_fighting.text = m_data.fighting.ToString();
            // Shows member count over capacity; for example, number 18 and maxNumber 30 give
            // "18/30".
            m_number.text = string.Format("{0}/{1}",m_data.number,m_data.maxNumber);
        }

        gameObject.SetActive(true);
    }
    public void Reset()
    {
        gameObject.SetActive(false);
    }

    public void ButtonOnClick()
    {
        // Passes the row's Transform, while NameOnClick passes the component itself.
        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent<Transform>(RankingListBroadcast.ItemButtonClick, transform);
    }

    public void NameOnClick()
    {
        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent<FactionListItem>(RankingListBroadcast.NameButtonClick, this);
    }
}
