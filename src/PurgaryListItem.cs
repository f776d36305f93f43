/*
 * Shows one row of the purgary ranking list built from a RankingListData record, and sends its
 * clicks through the UIRankingListBroadcastEvent singleton. Init keeps the record and, when it is
 * not null, writes rank, name, career, fighting, level, VIP and purgary labels. It then activates
 * the row in every case. Reset deactivates the row so the same object can be filled again later.
 */
using UnityEngine;
using SingleInstance;

public class PurgaryListItem : MonoBehaviour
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
    private UILabel m_purgary;

    /// <summary>
    /// Stays null if Init was given null; the labels then still show the previous record's text.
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
            // Ranks 1 to 3 show the matching rank sprite. Any other value, including 0, hides the
            // sprite and writes the number into the label.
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
            // NGUI underline markup wraps the player name.
            m_name.text = string.Format("[u]{0}[/u]", m_data.name);
            m_career.text = Helpers.GetCareer(m_data.career);
            m_fighting.text = m_data.fighting.ToString();
            m_level.text = m_data.level.ToString();
            if (m_data.vip > 0)
            {
                // The D2 format gives two digits at least: vip 7 shows "07" and vip 15 shows "15".
                // A vip of 0 or less clears the label.
                m_vip.text = string.Format("{0:D2}", m_data.vip);
            }
            else
            {
                m_vip.text = string.Empty;
            }
            // Sets the VIP label's x to half the name widget's reported width; a width of 90 gives
            // x 45.
            m_vip.transform.localPosition = new Vector3(m_name.GetComponent<UIWidget>().localSize.x/2, 0, 0f);
            // The purgary value is written with ToString and no extra formatting.
            m_purgary.text = m_data.purgary.ToString();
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
        // Raises NameButtonClickP with this component, so listeners can tell a purgary row apart
        // from the other list rows.
        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent<PurgaryListItem>(RankingListBroadcast.NameButtonClickP, this);
    }
}
