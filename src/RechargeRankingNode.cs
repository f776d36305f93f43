/*
 * Displays one ranking row: rank, name, career, combat power and level, with a badge sprite for
 * the top three ranks.
 */
using UnityEngine;

public class RechargeRankingNode : MonoBehaviour {
    [SerializeField]
    private UILabel m_orderNum;
    [SerializeField]
    private UISprite m_orderSprite;
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_occ;
    [SerializeField]
    private UILabel m_combatPower;
    [SerializeField]
    private UILabel m_level;


    public void SetData(RechareRankingData data)
    {
        // Activates itself, so a row hidden earlier comes back when it gets data.
        gameObject.SetActive(true);

        m_orderNum.text = data.order.ToString();
        m_name.text = data.name;
        m_occ.text = data.occ;
        m_combatPower.text = data.combatPower.ToString();
        m_level.text = data.roleLevel.ToString();

        // The badge is shown first, so only the default case has to hide it.
        m_orderSprite.gameObject.SetActive(true);

        // Ranks 1 to 3 each get their own badge. Any other rank, including 0 or a negative one,
        // hides the badge.
        switch (data.order)
        {
            case 1:
                m_orderSprite.spriteName = "fra_chongzhidi1";
                break;
            case 2:
                m_orderSprite.spriteName = "fra_chongzhidi2";
                break;
            case 3:
                m_orderSprite.spriteName = "fra_chongzhidi3";
                break;
            default:
                m_orderSprite.gameObject.SetActive(false);
                break;

        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
