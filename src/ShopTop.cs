/*
 * Header strip of the shop. It shows three currency labels, the title for the current NPC shop
 * type and the bound-gold block for the current tab, and its close button shuts UIShop. Awake
 * subscribes to the money, tab and title events and fills the currencies and title once; UIShop
 * raises the tab and title events again on each Show.
 */
using UnityEngine;

public class ShopTop : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Close;

    [SerializeField]
    private UILabel m_coin;
    [SerializeField]
    private UILabel m_gold;
    [SerializeField]
    private UILabel m_title;
    [SerializeField]
    private UILabel m_bindgold;
    [SerializeField]
    private GameObject BindGoldObj;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange,InitData);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<byte>(UIEventEnum.ShopItemChange, SetShowData);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.ShopChangeTitle, ChangeTitle);
        UIEventListener.Get(m_Close).onClick = CloseCallBack;
        InitData(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData);
        ChangeTitle();
    }

    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<PlayerData>(UIEventEnum.MainPlayerMoneyChange, InitData);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.ShopChangeTitle, ChangeTitle);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<byte>(UIEventEnum.ShopItemChange, SetShowData);
    }

    /// <summary>
    /// 设置自己的货币信息
    /// </summary>
    private void InitData(PlayerData data)
    {
        // The PlayerData argument is not read; each label is re-read through UIHelper, so any
        // money-change event refreshes all three.
        m_coin.text = UIHelper.GetCoin(false);
        m_gold.text = UIHelper.GetGold(false);
        m_bindgold.text = UIHelper.GetBindGold(false);
    }

    /// <summary>
    /// 关闭这个
    /// </summary>
    /// <param name="sender"></param>
    private void CloseCallBack(GameObject sender)
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIShop>(PanelShowStyle.Nomal);
        // The NPC service type is reset to NONE and the book-shop flag is cleared, so the next
        // ChangeTitle and CloseSkillButton do not see values left from this visit.
        UIShopData.m_NpcServericeType = NpcServices_Type.NONE;
        SingleInstance.SingleInstance<Helpers>.instance.IsOpenBookShop = false;
        // When IsOpenBagShop is set, closing the shop also opens UIMainCharacter and clears that
        // flag.
        if (SingleInstance.SingleInstance<Helpers>.instance.IsOpenBagShop)
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMainCharacter>(PanelShowStyle.CenterScaleBigNomal);
            SingleInstance.SingleInstance<Helpers>.instance.IsOpenBagShop = false;
        }
    }

    /// <summary>
    /// 设置标题
    /// </summary>
    private void ChangeTitle()
    {
        // The title text id follows m_NpcServericeType; NONE and any unlisted type use 952050.
        switch (UIShopData.m_NpcServericeType)
        {
            case NpcServices_Type.Npc_Weapon:
                m_title.text = Helpers.Language(952045);
                break;
            case NpcServices_Type.Npc_Equip:
                m_title.text = Helpers.Language(952046);
                break;
            case NpcServices_Type.Npc_Book:
                m_title.text = Helpers.Language(952047);
                // Only the book shop sets IsOpenBookShop, which CloseSkillButton checks to reopen
                // the shop when the skill panel closes.
                SingleInstance.SingleInstance<Helpers>.instance.IsOpenBookShop = true;
                break;
            case NpcServices_Type.Npc_Drug:
                m_title.text = Helpers.Language(952048);
                break;
            case NpcServices_Type.Npc_Accessories:
                m_title.text = Helpers.Language(952049);
                break;
            default:
                m_title.text = Helpers.Language(952050);
                break;
        }
        m_title.MakePixelPerfect();
    }

    /// <summary>
    /// 设置展示数据
    /// </summary>
    /// <param name="_type"></param>
    private void SetShowData(byte _type)
    {
        // Tab 1 shows the bound-gold block, tabs 2 and 3 hide it, and any other value leaves it as
        // it was.
        switch (_type)
        {
            case 1:
                BindGoldObj.SetActive(true);
                break;
            case 2:
            case 3:
                BindGoldObj.SetActive(false);
                break;
        }
      
    }
    
}
