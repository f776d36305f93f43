/*
 * Panel for the two personal guild bonus entries. On Guild_FightGround_Ref it hands
 * GuildInfo.m_skillInfos[0] and [1] to the two PerBonusNode slots and shows the player's bound
 * coin and guild contribution.
 */
using UnityEngine;

public class perBonusFace : MonoBehaviour
{
    [SerializeField]
    private PerBonusNode[] m_nodes;
    [SerializeField]
    private UILabel m_debote;
    [SerializeField]
    private UILabel m_coin;
    [SerializeField]
    private GameObject m_ruleTips;

    void Start()
    {
        // Subscribed in Start, so a refresh event raised before Start runs does not reach
        // InitData.
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_FightGround_Ref, InitData);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_FightGround_Ref, InitData);
    }

    private void InitData()
    {
        // Entries are filled only when exactly two nodes are assigned; the balance labels update
        // either way.
        if (m_nodes.Length == 2)
        {
            m_nodes[0].SetNode(SingleInstance<GuildInfo>.instance.m_skillInfos[0]);
            m_nodes[1].SetNode(SingleInstance<GuildInfo>.instance.m_skillInfos[1]);
        }
        m_coin.text = SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin.ToString();
        m_debote.text = SingleInstance<GuildInfo>.instance.m_roleDevote.ToString();

        transform.FindChild("tip").GetComponent<UILabel>().text = "[u]" + Helpers.Language(930035) + "[/u]";
    }

    public void BackBtnCallBack()
    {
        gameObject.SetActive(false);
        SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Ref_Info);
    }

    public void RuleBtnCallBack()
    {
        m_ruleTips.SetActive(true);
        m_ruleTips.transform.GetComponentInChildren<UILabel>().text = Helpers.Language(930035);
        m_ruleTips.transform.FindChild("GameObject").GetComponentInChildren<UILabel>().text = Helpers.Language(930036).Replace("/n", "\n");
    }
}
