/*
 * Fills the guild shop list and handles buying from it. GuildShopList.SetList maps each
 * GuildShopData to a node: the template m_node takes the first entry and the extra nodes from
 * CreateNode take the rest. Each GuildShopNode shows one item. Clicking it opens the BuyManager
 * dialog, and the chosen quantity comes back through Surebuy, which checks the player's balance
 * before sending the purchase request. A static field shared by all nodes remembers the last
 * clicked node, so only one highlight shows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildShopList : UINodeList<GuildShopNode>
{
    public void SetList(List<GuildShopData> list)
    {
        // With no items the template is hidden and CreateNode is skipped.
        if (list.Count == 0)
        {
            m_node.gameObject.SetActive(false);
            return;
        }
        CreateNode(list.Count);

        for (int i = 0; i < list.Count; i++)
        {
            // Entry i goes to m_createNode[i - 1], so this relies on CreateNode(n) providing at
            // least n - 1 extra nodes.
            if (i == 0)
            {
                m_node.SetNodeData(list[0]);
            }
            else
            {
                m_createNode[i - 1].SetNodeData(list[i]);
            }
        }
    }
}

public class GuildShopNode : MonoBehaviour
{
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UILabel m_price;
    [SerializeField]
    private UILabel m_num;
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_qua;
    [SerializeField]
    private GameObject m_sellOver;
    [SerializeField]
    private GameObject m_selete;

    private GuildShopData m_data;

    /// <summary>
    /// Shared by every GuildShopNode; holds the last node clicked so its highlight can be cleared
    /// when another is chosen.
    /// </summary>
    private static GuildShopNode m_seleteNode;

    public void SetNodeData(GuildShopData data)
    {
        m_data = data;
        m_icon.spriteName = data.m_def.m_bagicon;
        m_qua.spriteName = SingleInstance<Helpers>.instance.GetQualityIconName(data.m_def.m_quality);
        m_name.text = SingleInstance<Helpers>.instance.GetStringByQuality(data.m_def.m_name, data.m_def.m_quality);
        m_price.text = data.m_sellPrice.ToString();
        m_num.text = data.m_limit.ToString();

        if (m_seleteNode != null)
                m_selete.SetActive(false);

        if (m_sellOver != null)
        {
            // The sold-out marker shows only when the limit is exactly 0.
            if (m_num.text=="0")
            {
                m_sellOver.SetActive(true);
            }
            else
                m_sellOver.SetActive(false);
        }
    }

    public void OnSelete()
    {
        // Opens the quantity dialog with the limit and sell price; Surebuy receives the chosen
        // amount.
        SingleInstance<BuyManager>.instance.Buy(m_data.m_itemID, m_data.m_limit, m_data.m_sellPrice, "icon_banggong", Surebuy, true);
        m_selete.SetActive(true);
        if (m_seleteNode != null && m_seleteNode != this)
        {
            m_seleteNode.m_selete.SetActive(false);
        }
        m_seleteNode = this;
    }

    void Surebuy(int value)
    {
        if (value <= 0)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance<Helpers>.instance.GetLanguageString(950161));
            return;
        }
        // Total cost, e.g. 3 items at 50 cost 150.
        int cost = value * m_data.m_sellPrice;

        // Price type 5 is checked against the guild contribution m_roleDevote, and any other type
        // against bound gold, which returns without a message.
        if (m_data.m_priceType == 5)
        {
            if (cost > SingleInstance<GuildInfo>.instance.m_roleDevote)
            {
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(920112));
                return;
            }
        }
        else
            if(cost > SingleInstance<GameGlobalData>.instance.playerData.m_bindGold)
        {
            return;
        }

        var msg = new ProtoNetWorkMessage.c2gs_leagueshop_buy();
        msg.shop_id = m_data.m_id;
        msg.num = value;
        SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_leagueshop_buy);
    }

    void Start()
    {

    }

    void OnDestroy()
    {
    }

    private void Ref(int id,int num)
    {
        
    }
}
