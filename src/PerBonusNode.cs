/*
 * Shows one personal guild bonus entry and requests its upgrade. SetNode copies a PerBonusData
 * into the labels, colours each cost red when the player holds less than it, and keeps the data
 * for OnBtnCallBack. The button runs the requirement checks in order (building level, player
 * level, contribution, coin, item) and stops at the first failure with a message. Only after all
 * pass does it open a confirmation hint, whose confirm button sends the upgrade request for
 * m_data.id.
 */
using UnityEngine;
using SingleInstance;

public class PerBonusNode : MonoBehaviour
{
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UILabel m_curLevel;
    [SerializeField]
    private UILabel m_curAttr;

    [SerializeField]
    private UILabel needCoin;
    [SerializeField]
    private UILabel needDevote;
    [SerializeField]
    private UILabel needItem;
    [SerializeField]
    private UILabel itemName;
    [SerializeField]
    private UILabel m_des;
    [SerializeField]
    private GameObject m_obj;

    private PerBonusData m_data;

    public void SetNode(PerBonusData data)
    {
        m_data = data;

        m_name.text = data.name;
        m_icon.spriteName = data.iconName;
        m_curLevel.text = data.level.ToString();
        // attr1 is read as parts per ten thousand and printed as a whole percent: 1500 becomes
        // 0.15, shown as 15%, followed by + and attr.
        m_curAttr.text = (((float)(data.attr1)) / 10000f).ToString("0%") + "+" + data.attr;

        // m_obj is shown only when n_Id is nonzero.
        if (data.n_Id == 0) { m_obj.SetActive(false); }
        else
            m_obj.SetActive(true);
        

        if (SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin < data.coinCost)
        {
            // [FF0000]...[-] is NGUI colour markup; red means the bound coin held is below the
            // cost.
            needCoin.text = "[FF0000]" + data.coinCost.ToString() + "[-]";
        }
        else
        {
            needCoin.text = data.coinCost.ToString();
        }

        if (SingleInstance<GuildInfo>.instance.m_roleDevote < data.devoteCost)
        {
            needDevote.text = "[FF0000]" + data.devoteCost.ToString() + "[-]";
        }
        else
        {
            needDevote.text = data.devoteCost.ToString();
        }
        m_des.text = data.des;
        // An itemId of 0 means there is no item cost, so both item labels are cleared.
        if (data.itemId != 0)
        {
            itemName.text = SingleInstance<ItemDefManager>.instance.GetDataByID(data.itemId).m_name;
            if (UIHelper.GetItemNumber(data.itemId) < data.itemCost)
            {
                needItem.text = "[FF0000]" + data.itemCost + "[-]";
            }
            else
            {
                needItem.text = data.itemCost.ToString();
            }
        }
        else
        {
            itemName.text = string.Empty;
            needItem.text = string.Empty;
        }
    }

    public void OnBtnCallBack()
    {
        // The guild building level m_personBouns must reach buildingLv before the upgrade is
        // allowed.
        if (m_data.buildingLv > SingleInstance<GuildInfo>.instance.m_personBouns)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(920107));
            return;
        }

        if (MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_level < m_data.playerLv)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(920108));
            return;
        }
        if (m_data.devoteCost > SingleInstance<GuildInfo>.instance.m_roleDevote)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(920109));
            return;
        }
        if (m_data.coinCost > SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin)
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(920114));
            return;
        }
        // The hint text is a format string: {0} contribution, {1} coin, {2} item name with a colon
        // and {3} item count; the no-item branch fills the last two with empty strings.
        string content = Helpers.Language(920110).Replace("/n", "\n");
        if (m_data.itemId != 0)
        {
            // The item check runs only for entries with an item cost, after the other checks have
            // passed.
            if (UIHelper.GetItemNumber(m_data.itemId) < m_data.itemCost)
            {
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(920115));
                return;
            }
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.SQFamaly, string.Format(content, m_data.devoteCost, m_data.coinCost, SingleInstance<ItemDefManager>.instance.GetDataByID(m_data.itemId).m_name + ":", m_data.itemCost),
                Helpers.Language(70002), () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                },
                Helpers.Language(70001), () =>
                {
                    // The lambda reads m_data when confirm is clicked, so a SetNode call in
                    // between changes which id is sent.
                    var msg = new ProtoNetWorkMessage.c2gs_league_lv_building_skill();
                    msg.skill_id = m_data.id;
                    SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_league_lv_building_skill);
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                });
        }
        else
        {
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.SQFamaly, string.Format(content, m_data.devoteCost, m_data.coinCost, string.Empty, string.Empty),
                Helpers.Language(70002), () =>
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                },
                Helpers.Language(70001), () =>
                {
                    var msg = new ProtoNetWorkMessage.c2gs_league_lv_building_skill();
                    msg.skill_id = m_data.id;
                    SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_league_lv_building_skill);
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                });
        }
    }
}
