/*
 * Shows one row of the general ranking list from a RankingListData record and forwards clicks
 * through the UIRankingListBroadcastEvent singleton. Init stores the record and, when it is not
 * null, fills the rank, name, VIP, career, fighting, level and faction labels. It then activates
 * the row whether or not the record was null. Reset hides the row so it can be refilled.
 */
using UnityEngine;
using SingleInstance;

public class RankingListItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_rankingSprite;
    [SerializeField]
    private UILabel m_rankingLabel;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_vip;
    [SerializeField]
    private UILabel m_career;
    [SerializeField]
    private UILabel m_fighting;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_faction;

    /// <summary>
    /// Holds the last record passed to Init. If that was null, the labels still show the previous
    /// record.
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
            // Ranks 1, 2 and 3 get the matching rank sprite with the number label hidden. Any
            // other rank, 0 included, is shown as text instead.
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
            // The name is underlined with NGUI [u] markup.
            m_name.text = string.Format("[u]{0}[/u]", m_data.name);
            m_career.text = Helpers.GetCareer(m_data.career);
            m_fighting.text = m_data.fighting.ToString();
            m_level.text = m_data.level.ToString();
            if (m_data.vip > 0)
            {
                // Pads the VIP level to two digits, so 3 shows "03" and 10 shows "10". A value of
                // 0 or below shows nothing.
                m_vip.text = string.Format("{0:D2}", m_data.vip);
            }
            else
            {
                m_vip.text = string.Empty;
            }
            // Puts the VIP label's x at half the reported width of the name widget; a width of 140
            // gives x 70.
            m_vip.transform.localPosition = new Vector3(m_name.GetComponent<UIWidget>().localSize.x / 2, 0, 0f);
            // An empty faction shows "-". Only string.Empty is matched, so any non-empty faction
            // name is shown as given.
            if (m_data.faction == string.Empty)
            {
                m_faction.text = "-";
            }
            else
            {
                m_faction.text = m_data.faction;
            }
        }

        gameObject.SetActive(true);
    }
    public void Reset()
    {
        gameObject.SetActive(false);
    }
    public void ButtonOnClick()
    {
        // Sends the row's Transform, while NameOnClick sends this component with NameButtonClick.
        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent<Transform>(RankingListBroadcast.ItemButtonClick, transform);
    }

    public void NameOnClick()
    {
        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent<RankingListItem>(RankingListBroadcast.NameButtonClick, this);
    }
}
