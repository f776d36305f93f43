/*
 * Fills one row of the wing ranking list from a RankingListData record and sends its clicks
 * through the UIRankingListBroadcastEvent singleton. Init stores the record and, when it is not
 * null, writes the rank, name, VIP, career, wing name, wing level and fighting labels. It then
 * activates the row. Reset deactivates it for reuse.
 */
using UnityEngine;
using SingleInstance;

public class WingListItem : MonoBehaviour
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
    private UILabel m_wingName;
    [SerializeField]
    private UILabel m_wingLv;
    [SerializeField]
    private UILabel m_fighting;

    /// <summary>
    /// Keeps the record from the last Init call. When that was null, the labels are left as they
    /// were.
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
            // Ranks 1 to 3 show the rank sprite and hide the number label. Every other rank hides
            // the sprite and prints the number.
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
            // Underlines the name with NGUI label markup.
            m_name.text = string.Format("[u]{0}[/u]", m_data.name);
            if (m_data.vip > 0)
            {
                // A vip of 4 shows "04" and a vip of 11 shows "11". A value of zero or less
                // empties the label.
                m_vip.text = string.Format("{0:D2}", m_data.vip);
            }
            else
            {
                m_vip.text = string.Empty;
            }
            // Moves the VIP label to half the name widget's reported width on x; a width of 100
            // gives x 50.
            m_vip.transform.localPosition = new Vector3(m_name.GetComponent<UIWidget>().localSize.x / 2, 0, 0f);
            // Here data is the Init parameter, the same object just stored in m_data.
            m_career.text = Helpers.GetCareer(data.career);
            // The wingName value is used as a language id and resolved to display text through
            // LanguageManager.
            m_wingName.text = SingleInstance<LanguageManager>.instance.GetValueById(m_data.wingName);
            m_wingLv.text = m_data.wingLv.ToString();
            m_fighting.text = m_data.fighting.ToString();
        }

        gameObject.SetActive(true);
    }
    /// <summary>
    /// In the editor, Unity also calls a MonoBehaviour method named Reset when the component is
    /// reset, which here deactivates the object.
    /// </summary>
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
        // Raises NameButtonClickW with this component, the wing list's own name event.
        SingleInstance<UIRankingListBroadcastEvent>.instance.OnEvent<WingListItem>(RankingListBroadcast.NameButtonClickW, this);
    }
}
