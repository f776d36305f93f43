/*
 * Shows the detail tip for an item and turns its buttons into server requests. A caller passes a
 * display style, an item and an other-player flag to ShowEquipGoodsTips, which stores them in
 * shared fields and runs CheackType. CheackType resets the action buttons and, by style and item
 * type, picks whether this panel, the separate item panel m_otherTips or the comparison panel
 * m_compartTips is shown, then places the panel and calls SetShowData. SetShowData fills the
 * labels and then calls SetAttribute and SetStoneInfo. The use, sell and recover callbacks read
 * the stored item and style, send a request through MapServer and close the tips UI, so
 * ShowEquipGoodsTips must have run before any of them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoNetWorkMessage;

/// <summary>
/// Widget references are assigned in the Unity inspector; the code expects each one to be set and
/// each list field to hold enough entries for the rows it fills.
/// </summary>
public class EquipGoodsTips : MonoBehaviour
{
    [SerializeField]
    private CompartGoodsTips m_compartTips;                 //对比界面

    [SerializeField]
    private OtherGoodsTips m_otherTips;                     //道具界面

    /// <summary>
    /// Item name, colored by quality through GetStringByQuality in SetShowData.
    /// </summary>
    [SerializeField]
    private UILabel m_name;

    /// <summary>
    /// Bind marker, active only when the item's Bind equals 1.
    /// </summary>
    [SerializeField]
    private GameObject m_bind;

    [SerializeField]
    private UISprite m_icon;

    /// <summary>
    /// Quality frame; its sprite comes from GetQualityIconName and is resized with MakePixelPerfect
    /// after being set.
    /// </summary>
    [SerializeField]
    private UISprite m_qua;

    /// <summary>
    /// Enhancement text: empty when StrongLevel equals "0", otherwise "+" followed by the level.
    /// </summary>
    [SerializeField]
    private UILabel m_intensify;

    [SerializeField]
    private GameObject m_isEquip;                           //已装备物品的标志

    [SerializeField]
    private UILabel m_curValue;                              //适用职业

    [SerializeField]
    private UILabel m_durableValue;                         //战斗力

    [SerializeField]
    private UILabel m_levelValue;                           //适用等级


    [SerializeField]
    private GameObject m_luck;                              //出产福运的显示

    [SerializeField]
    private UILabel m_luckyValue;                           //福运的值

    [SerializeField]
    private UILabel m_equipValue;                           //武器

    [SerializeField]
    private GameObject m_useBtn;                            //使用按钮

    [SerializeField]
    private GameObject m_showBtn;                           //展示按钮

    /// <summary>
    /// Each entry needs a UILabel for the attribute name and a child named "value" holding a
    /// UILabel. The list must be at least as long as the attribute list being shown.
    /// </summary>
    [SerializeField]
    private List<GameObject> m_baseAttribute;              //基础属性显示

    [SerializeField]
    private List<GameObject> m_randAttribute;              //随机属性显示

    /// <summary>
    /// fillAmount is 1 for the first Quality - 1 stars and 0 for the rest.
    /// </summary>
    [SerializeField]
    private List<UISprite> m_starts;                       //星星品质

    [SerializeField]
    private GameObject m_gem;                               //装备宝石镶嵌显示

    /// <summary>
    /// m_gemBacks, m_gems and m_gemDescs are indexed in parallel by hole, so m_gems and m_gemDescs
    /// need an entry for every slot index that SetStoneInfo uses.
    /// </summary>
    [SerializeField]
    private List<UISprite> m_gemBacks;                     //装备宝石镶嵌底框数组

    [SerializeField]
    private List<UISprite> m_gems;                         //装备宝石镶嵌数组

    [SerializeField]
    private List<UILabel> m_gemDescs;                      //装备宝石镶嵌文字描述

    /// <summary>
    /// Scrollable attribute area; SetShowData moves it back to ScrollViewPos with a zero clip
    /// offset each time it runs.
    /// </summary>
    [SerializeField]
    private UIPanel m_ScrollView;


    [SerializeField]
    private UILabel m_Type;                                 //装备类型

    [SerializeField]
    private UILabel m_Sell;                                 //售价

    [SerializeField]
    private UILabel m_CantSell;                             //不可出售

    [SerializeField]
    private UISprite m_SellType;                            //出售类型

    /// <summary>
    /// Lays out the action buttons parented under it. Buttons that are not shown are moved out from
    /// under it to this object's transform.
    /// </summary>
    [SerializeField]
    private UIGrid m_BtnGrid;

    [SerializeField]
    private GameObject m_SellBtn;                           //出售按钮

    [SerializeField]
    private GameObject m_RecaverBtn;                        //回收按钮

    [SerializeField]
    private GameObject m_TimeDelety;                        //时限消失显示

    [SerializeField]
    private UILabel m_timedeletylabel;                      //时限消失的时间

    [SerializeField]
    private UILabel m_startLabel;                           //装备 红橙品质开始显示的

    /// <summary>
    /// Index 0 shows the current star tier and index 1 the next; each entry needs a child named
    /// "value" holding a UILabel.
    /// </summary>
    [SerializeField]
    private List<UILabel> StartAttribute;                     //第一个和下一个星级的属性

    /// <summary>
    /// Shown by SetAttribute only when the item has no base attributes of its own and local preview
    /// values are listed instead; CheackType hides it first.
    /// </summary>
    [SerializeField]
    private GameObject YuLanZi;

    #region 公会仓库
    /// <summary>
    /// Shown with the item's m_get and m_recover values when the guild warehouse table has an entry
    /// for its ItemID.
    /// </summary>
    [SerializeField]
    private GameObject Guild;

    [SerializeField]
    private UILabel GuildGongLabel;

    [SerializeField]
    private UILabel GuildZiJinLabel;
    #endregion
    /// <summary>
    /// Item and style from the last ShowEquipGoodsTips call; every button callback acts on these.
    /// </summary>
    Item m_CurrentItem;
    ShowGoodTipsType m_CurrentStyle;

    private bool m_otherPlayerTips;                         //查看其他玩家装备标识

    /// <summary>
    /// True when the comparison panel should stay visible. CheackType recomputes it on each call
    /// and, when it ends false, hides m_compartTips.
    /// </summary>
    private bool m_bCompart;



    //界面默认的位置信息
    private readonly Vector3 EQUIP_POS = new Vector3(-170, -30,-1000);
    private readonly Vector3 BAG_POS = new Vector3(450, -30, -1000);
    /// <summary>
    /// Reset position applied to the scroll view and, if one is present, to its SpringPanel target.
    /// </summary>
    private Vector3 ScrollViewPos=new Vector3(-210,4,0);

    /// <summary>
    /// Language ids indexed by Quality - 1 for the extra line in the sell and recover prompts, so
    /// Quality must be between 1 and 7.
    /// </summary>
    int[] TipLanguage = new int[] { 750001, 750002, 750003, 750004, 750005,750009,750010 };
	// Use this for initialization
	void Start () 
    {
	
	}
    /// <param name="_style">区分显示状态</param>
    /// <param name="_item">当前显示的装备</param>
    public void ShowEquipGoodsTips(ShowGoodTipsType _style, Item _item,bool otherPlayerTips = false)
    {
        // All three values are stored before CheackType runs, because it and the methods it calls
        // read them.
        m_CurrentStyle = _style;
        m_CurrentItem = _item;

        m_otherPlayerTips = otherPlayerTips;

        CheackType();
    }


    #region CallBack
    /// <summary>
    /// The package style equips the item and the equipped style unequips it; other styles do
    /// nothing. Both branches close the tips UI right after sending, without waiting for a reply.
    /// </summary>
    public void UseBtnCallBack()
    {
        switch (m_CurrentStyle)
        {
            case ShowGoodTipsType.SHOW_PACKAGE:
                c2gs_equip_item equip = new c2gs_equip_item();
                equip.index = m_CurrentItem.PackagePos;
                // The target slot comes from the item's Equipment value, looked up through the
                // player's equipment data.
                equip.part = (int)SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMent(m_CurrentItem.Equipment);
                SingleInstance.SingleInstance<MapServer>.instance.Send(equip, GameCode.cmd_c2gs_equip_item);
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGoodsTips>(PanelShowStyle.Nomal);
                break;
            case ShowGoodTipsType.SHOW_EQUIP:
                c2gs_unequip_item unequip = new c2gs_unequip_item();
                // Unequip sends the part currently selected in the player's equipment data, not a
                // part read from the shown item.
                unequip.part = (int)SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.m_CurrentPart;
                SingleInstance.SingleInstance<MapServer>.instance.Send(unequip, GameCode.cmd_c2gs_unequip_item);
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGoodsTips>(PanelShowStyle.Nomal);
                break;
        }
        
    }

    /// <summary>
    /// Closes the tips and character panels, opens the social panel on its chat page with the
    /// current item inserted, then calls PushRelevan with the social and character panel types.
    /// </summary>
    public void ShowBtnCallBack()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGoodsTips>(PanelShowStyle.Nomal);
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIMainCharacter>(PanelShowStyle.CenterScaleBigNomal);
        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISocialSystem>(PanelShowStyle.Nomal).WillShow(SocialSystem_Type.Chat).SetInsertItem(m_CurrentItem);
        SingleInstance.SingleInstance<UIManager>.instance.PushRelevan<UISocialSystem, UIMainCharacter>();
    }
    
    /// <summary>
    /// Builds a confirmation prompt from language 40022, the quality-colored name, "*" and the
    /// stack count, followed by a newline and the quality line from TipLanguage. For example, an
    /// item of Quality 3 uses TipLanguage[2].
    /// </summary>
    public void SellBtnCallBack()
    {
        if(m_CurrentItem != null)
        {
            string colo = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(TipLanguage[m_CurrentItem.Quality-1]);
            
            // The first button and callback only close the prompt; the second sends the sale.
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HINT_SELL_ITEM,
              string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(40022) + "{0}*{1}？",
              SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(m_CurrentItem.Name,m_CurrentItem.Quality),m_CurrentItem.number) + "\n" + colo, 
              SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70002), () =>
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(70001), () =>
            {
                // The whole stack is sold: num is the item's full number at its package position.
                c2gs_bag_sell_items req = new c2gs_bag_sell_items();
                sell_item_info info = new sell_item_info();
                info.index = m_CurrentItem.PackagePos;
                info.num = m_CurrentItem.number;
                req.sell_infos.Add(info);
                SingleInstance.SingleInstance<MapServer>.instance.Send(req, GameCode.cmd_c2gs_bag_sell_items);
                // After the request is sent, the tips panel is closed first and then the prompt.
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGoodsTips>(PanelShowStyle.Nomal);
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            });
        }
    }

    /// <summary>
    /// Uses the same prompt pattern as SellBtnCallBack, with language 901055 as a format string
    /// that takes the "name*count" text. Confirming sends an equipment decompose request for the
    /// item's package position.
    /// </summary>
    public void RecaverBtnCallBack()
    {
        string colo = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(TipLanguage[m_CurrentItem.Quality - 1]);

        SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.HINT_SELL_ITEM,
          string.Format(Helpers.Language(901055), string.Format("{0}*{1}", SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(m_CurrentItem.Name, m_CurrentItem.Quality), m_CurrentItem.number)) + "\n" + colo,
          Helpers.Language(70002), () =>
          {
              SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
          }, Helpers.Language(70001), () =>
          {
              c2gs_equip_decompose req = new c2gs_equip_decompose();

              // Only the package position is sent, as the single entry of the request's index
              // list.
              req.index.Add(m_CurrentItem.PackagePos);
              SingleInstance.SingleInstance<MapServer>.instance.Send(req, GameCode.cmd_c2gs_equip_decompose);
              SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGoodsTips>(PanelShowStyle.Nomal);
              SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
          });
    }

    public void CloseBtnCallBack()
    {
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGoodsTips>(PanelShowStyle.Nomal);
    }
    #endregion

    /// <summary>
    /// Fills this panel's labels from m_CurrentItem, then the attribute and gem sections, and
    /// returns at once when no item is set.
    /// </summary>
    private void SetShowData()
    {
        if (m_CurrentItem == null)
            return;

        if (m_CurrentItem.StrongLevel.Equals("0"))
            m_intensify.text = string.Empty;
        else
            m_intensify.text = "+" + m_CurrentItem.StrongLevel;

        m_name.text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(m_CurrentItem.Name,m_CurrentItem.Quality);
        m_icon.spriteName = m_CurrentItem.Icon;
        m_qua.spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetQualityIconName(m_CurrentItem.Quality);

        // Example: Quality 4 fills stars 0, 1 and 2, while Quality 1 fills none.
        for (int i = 0; i < m_starts.Count; i++)
        {
            if (m_CurrentItem.Quality - 1 > i)
            {
                m_starts[i].fillAmount = 1;
            }
            else
            {
                m_starts[i].fillAmount = 0;
            }
        }
        // Uses the same language 950177 format as the first star-tier label in SetAttribute.
        m_startLabel.text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950177), m_CurrentItem.EquipQuality, m_CurrentItem.EquipStart);

        m_qua.MakePixelPerfect();
        // The equipped marker and the luck row start hidden; the luck row is shown only for a
        // FuShi item whose LuckValue is above zero.
        m_isEquip.SetActive(false);
        m_luck.SetActive(false);

        if (m_CurrentItem.LuckValue > 0 && m_CurrentItem.Equipment == (int)EquipEnum.FuShi)
        {
            m_luck.SetActive(true);
            m_luckyValue.text = m_CurrentItem.LuckValue.ToString();
        }

        m_bind.SetActive(false);
        if (m_CurrentItem.Bind.Equals(1))
        {
            m_bind.SetActive(true);
        }
        m_curValue.text = SingleInstance.SingleInstance<Helpers>.instance.GetOccupationString(m_CurrentItem.UseCareer);

        // Career 0 or the player's own career is shown in the shared non-red color; any other
        // career is shown in red.
        if (m_CurrentItem.UseCareer.Equals(SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_career) || m_CurrentItem.UseCareer.Equals(0))
        {
            m_curValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        }else
        {
            m_curValue.color = Color.red;
        }
        m_durableValue.text = m_CurrentItem.Fighting.ToString();

        m_levelValue.text = m_CurrentItem.EquipLevel.ToString();
        // Example: EquipLevel 40 with player level 39 turns the level red, while a player level of
        // 40 or more keeps it in the non-red color.
        if (m_CurrentItem.EquipLevel <= SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_level)
        {
            m_levelValue.color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
        }
        else
        {
            m_levelValue.color = Color.red;
        }

        // A SellValue of 0 hides the whole price row, which is the parent of m_Sell, and shows the
        // not-for-sale label instead.
        if (m_CurrentItem.SellValue.Equals(0))
        {
            m_Sell.transform.parent.gameObject.SetActive(false);
            m_CantSell.gameObject.SetActive(true);
        }
        else
        {
            m_Sell.transform.parent.gameObject.SetActive(true);
            m_CantSell.gameObject.SetActive(false);

            m_Sell.text = m_CurrentItem.SellValue.ToString();
            // SellType 2 picks one currency icon at 0.8 scale and every other value picks the
            // other icon at full scale. The scale is set after MakePixelPerfect has resized the
            // sprite.
            if (m_CurrentItem.SellType == 2)
            {
                m_SellType.spriteName = "1icon_yuanbao";
                m_SellType.MakePixelPerfect();
                m_SellType.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
            else
            {
                m_SellType.spriteName = "1icon_jingbi";
                m_SellType.MakePixelPerfect();
                m_SellType.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }


        
        // The guild row depends only on whether the warehouse table has an entry for this ItemID.
        League_wareHouseDef def  = SingleInstance.SingleInstance<League_wareHouseDefManager>.instance.GetDataByID(m_CurrentItem.ItemID);

        if (def != null)
        {
            Guild.SetActive(true);
            GuildGongLabel.text = def.m_get.ToString();
            GuildZiJinLabel.text = def.m_recover.ToString();
        }
        else
        {
            Guild.SetActive(false);  
        }
            


        // The attribute and gem sections are filled last, then the scroll view is returned to its
        // start.
        SetAttribute();
        SetStoneInfo();
        m_ScrollView.transform.localPosition = ScrollViewPos;
        m_ScrollView.clipOffset = Vector2.zero;
        SpringPanel pan = m_ScrollView.GetComponent<SpringPanel>();
        if (pan != null)
            pan.target = ScrollViewPos;
        // Turning the panel object off and on again makes it redo its enable-time setup with the
        // reset position and clip offset.
        m_ScrollView.gameObject.SetActive(false);
        m_ScrollView.gameObject.SetActive(true);

    }

    /// <summary>
    /// Picks which panel shows and which action buttons appear, based on m_CurrentStyle and the
    /// item type. The four action buttons, the item panel, the expiry row and the preview marker
    /// all start hidden, and m_bCompart starts false, so nothing carries over from the previous
    /// item.
    /// </summary>
    private void CheackType()
    {
        m_useBtn.SetActive(false);                                      //使用按钮
        m_showBtn.SetActive(false);                                     //展示按钮
        m_SellBtn.SetActive(false);
        m_RecaverBtn.SetActive(false);
        m_otherTips.gameObject.SetActive(false);
        
        m_bCompart = false;

        m_TimeDelety.SetActive(false);
        YuLanZi.SetActive(false);
        switch (m_CurrentStyle)
        {
            // The comparison style only sets m_bCompart. It does not fill or activate this panel
            // here, and the end of the method moves it to BAG_POS.
            case ShowGoodTipsType.SHOW_COMPER:
                {
                    m_bCompart = true;
                }
                break;
            case ShowGoodTipsType.SHOW_PACKAGE:
                {
                    // Equipment in the bag shows this panel with use, recover and show buttons,
                    // plus a sell button when sellable, and compares it with the item equipped in
                    // the same slot.
                    if(m_CurrentItem.GetItemType == ITEM_TYPE.EQUIP_ITEM)
                    {
                        if (m_CurrentItem.detailtype.Equals((int)ItemDetailType.TimeRuner))
                        {
                            m_TimeDelety.SetActive(true);
                            DateTime now = DateTime.Now;
                            // The remaining time is ExpireTime minus the current timestamp,
                            // clamped at 0. For example, ExpireTime 5000 with now 4200 gives 800,
                            // and an expired item gives 0.
                            int dealtTime = m_CurrentItem.ExpireTime - (int)now.ToTimestamp();
                            dealtTime = dealtTime <= 0 ? 0 : dealtTime;
                            m_timedeletylabel.text = TimeUtility.TimeToChineseString(dealtTime);
                        }
                         
                        m_gem.SetActive(true);
                        // If the slot for this item's Equipment value holds an item, that item
                        // goes to m_compartTips and the comparison stays visible; an empty slot
                        // leads to the comparison panel being hidden at the end of the method.
                        Item tempEquip = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_equips.GetEquipMentItem(m_CurrentItem.Equipment);
                        if (tempEquip == null)
                        {
                            m_bCompart = false;
                        }
                        else
                        {
                            m_bCompart = true;
                            m_compartTips.ShowTips(tempEquip);
                        }

                        m_useBtn.SetActive(true);
                        m_RecaverBtn.SetActive(true);
                        m_showBtn.SetActive(true);

                        // The show and recover buttons are moved out and back under the grid, and
                        // the use button is attached last, after the sell button has been placed.
                        m_RecaverBtn.transform.parent = transform;
                        m_useBtn.transform.parent = transform;
                        m_showBtn.transform.parent = transform;
                        
                        m_showBtn.transform.parent = m_BtnGrid.transform;
                        m_RecaverBtn.transform.parent = m_BtnGrid.transform;

                        if (m_CurrentItem.SellValue.Equals(0))
                        {
                            m_SellBtn.transform.parent = transform;
                            m_SellBtn.SetActive(false);
                        }
                        else
                        {
                            m_SellBtn.transform.parent = m_BtnGrid.transform;
                            m_SellBtn.SetActive(true);
                        }
                        m_useBtn.transform.parent = m_BtnGrid.transform;
                        m_equipValue.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(800011);
                        SetShowData();
                        gameObject.SetActive(true);
                        // repositionNow asks the grid to lay out its current children again after
                        // the parent changes.
                        m_BtnGrid.repositionNow = true;
                    }
                    else if (m_CurrentItem.GetItemType == ITEM_TYPE.DRUG_ITEM || m_CurrentItem.GetItemType == ITEM_TYPE.CHEST_ITEM || 
                        m_CurrentItem.GetItemType == ITEM_TYPE.TASK_ITEM || m_CurrentItem.GetItemType == ITEM_TYPE.EXPEND_ITEM 
                        || m_CurrentItem.GetItemType == ITEM_TYPE.GEM_ITEM || m_CurrentItem.GetItemType == ITEM_TYPE.COIN_ITEM
                        || m_CurrentItem.GetItemType == ITEM_TYPE.VALUE_ITEM || m_CurrentItem.GetItemType == ITEM_TYPE.NORMAL_ITEM
                        || m_CurrentItem.GetItemType == ITEM_TYPE.SUMMON_ITEM)
                    {
                        // Other item types are shown in m_otherTips, and this panel is hidden at
                        // the end of the branch. Each m_otherTips button is parented to its grid
                        // only when it is shown.
                        m_otherTips.SetShowState(false);

                        m_otherTips.JoinOne.SetActive(false);
                        m_otherTips.JoinTwo.SetActive(false);

                        m_otherTips.JoinOne.transform.parent = m_otherTips.transform;
                        m_otherTips.JoinTwo.transform.parent = m_otherTips.transform;

                        // CanQuickUse 1 shows both JoinOne and JoinTwo.
                        if (m_CurrentItem.CanQuickUse.Equals(1))
                        {
                            m_otherTips.JoinOne.SetActive(true);
                            m_otherTips.JoinTwo.SetActive(true);

                            m_otherTips.JoinOne.transform.parent = m_otherTips.BtnGrid.transform;
                            m_otherTips.JoinTwo.transform.parent = m_otherTips.BtnGrid.transform;
                        }

                        m_otherTips.ShowBtn.SetActive(false);
                        m_otherTips.ShowBtn.transform.parent = m_otherTips.transform;
                        if (m_CurrentItem.CanShow.Equals(1))
                        {
                            m_otherTips.ShowBtn.SetActive(true);
                            m_otherTips.ShowBtn.transform.parent = m_otherTips.BtnGrid.transform;
                        }
                        m_otherTips.SellBtn.SetActive(false);
                        m_otherTips.SellBtn.transform.parent = m_otherTips.transform;
                        if (!m_CurrentItem.SellValue.Equals(0))
                        {
                            m_otherTips.SellBtn.SetActive(true);
                            m_otherTips.SellBtn.transform.parent = m_otherTips.BtnGrid.transform;
                        }

                        // When IfUse is 1 the use button is shown. The UseTen button is added only
                        // for chest or normal items whose Overlaycnt is greater than 1.
                        if (m_CurrentItem.IfUse.Equals(1))
                        {
                            if (m_CurrentItem.Overlaycnt > 1 && (m_CurrentItem.GetItemType == ITEM_TYPE.CHEST_ITEM || m_CurrentItem.GetItemType == ITEM_TYPE.NORMAL_ITEM))
                            {
                                m_otherTips.UseTenBtn.SetActive(true);
                                m_otherTips.UseTenBtn.transform.parent = m_otherTips.BtnGrid.transform;
                            }
                            else
                            {
                                m_otherTips.UseTenBtn.SetActive(false);
                                m_otherTips.UseTenBtn.transform.parent = m_otherTips.transform;
                            }
                            m_otherTips.UseBtn.transform.parent = m_otherTips.BtnGrid.transform;
                            m_otherTips.UseBtn.SetActive(true);
                        }
                        else
                        {
                            m_otherTips.UseBtn.SetActive(false);
                            m_otherTips.UseTenBtn.SetActive(false);
                            m_otherTips.UseBtn.transform.parent = m_otherTips.transform;
                            m_otherTips.UseTenBtn.transform.parent = m_otherTips.transform;
                        }

                        // ShowTips receives the item after the buttons are arranged, and the grid
                        // is then laid out again.
                        m_otherTips.ShowTips(m_CurrentItem);
                        m_otherTips.BtnGrid.repositionNow = true;
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        // Remaining item types fall back to this panel with use, show and sell
                        // buttons, and a Bangle hides the gem section.
                        if (m_CurrentItem.Equipment.Equals((int)EquipEnum.Bangle))
                        {
                            m_gem.SetActive(false);
                        }
                        if (m_CurrentItem.SellValue.Equals(0))
                        {
                            m_SellBtn.transform.parent = transform;
                            m_SellBtn.SetActive(false);
                        }
                        else
                        {
                            m_SellBtn.transform.parent = m_BtnGrid.transform;
                            m_SellBtn.SetActive(true);
                        }
                        m_RecaverBtn.SetActive(false);
                        m_RecaverBtn.transform.parent = transform;
                        m_useBtn.SetActive(true);
                        m_showBtn.SetActive(true);
                        m_equipValue.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(800011);
                        gameObject.SetActive(true);
                        m_BtnGrid.repositionNow = true;
                        SetShowData();
                    }
                    // Every package case sets BAG_POS, including the case where this panel is
                    // hidden.
                    transform.localPosition = BAG_POS;
                }
                break;
            case ShowGoodTipsType.SHOW_EQUIP:
                {
                    // For an equipped item the gem section is shown except for a Bangle, recover
                    // and sell are hidden, and use and show appear only when m_otherPlayerTips is
                    // false.
                    m_gem.SetActive(true);
                    if (m_CurrentItem.Equipment.Equals((int)EquipEnum.Bangle))
                    {
                        m_gem.SetActive(false);
                    }
                    m_RecaverBtn.SetActive(false);
                    m_RecaverBtn.transform.parent = transform;
                    m_SellBtn.transform.parent = transform;
                    m_SellBtn.SetActive(false);
                    //其他玩家使用装备进行806查看是无显示装备使用和继续熔炼按钮
                    m_useBtn.SetActive(!m_otherPlayerTips);
                    m_showBtn.SetActive(!m_otherPlayerTips);
                    transform.localPosition = EQUIP_POS;
                    m_equipValue.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(800012);
                    m_isEquip.SetActive(true);
                    gameObject.SetActive(true);
                    SetShowData();
                    // The other-player flag is cleared once it has been applied.
                    m_otherPlayerTips = false;
                    m_BtnGrid.repositionNow = true;
                }
                
                break;
            // The viewing style turns on no action button. Equipment and unlisted types use this
            // panel, and the listed item types use m_otherTips with all six of its buttons hidden.
            case ShowGoodTipsType.SHOW_OTHER:
                {
                    m_gem.SetActive(true);
                    if(m_CurrentItem.GetItemType == ITEM_TYPE.EQUIP_ITEM)
                    {
                        SetShowData();
                        gameObject.SetActive(true);
                    }
                    else if (m_CurrentItem.GetItemType == ITEM_TYPE.DRUG_ITEM || m_CurrentItem.GetItemType == ITEM_TYPE.CHEST_ITEM ||
                        m_CurrentItem.GetItemType == ITEM_TYPE.TASK_ITEM || m_CurrentItem.GetItemType == ITEM_TYPE.EXPEND_ITEM 
                        || m_CurrentItem.GetItemType == ITEM_TYPE.GEM_ITEM || m_CurrentItem.GetItemType == ITEM_TYPE.COIN_ITEM
                        || m_CurrentItem.GetItemType == ITEM_TYPE.VALUE_ITEM || m_CurrentItem.GetItemType == ITEM_TYPE.NORMAL_ITEM
                        || m_CurrentItem.GetItemType == ITEM_TYPE.SUMMON_ITEM)
                    {
                        m_otherTips.UseBtn.SetActive(false);
                        m_otherTips.JoinOne.SetActive(false);
                        m_otherTips.JoinTwo.SetActive(false);
                        m_otherTips.UseTenBtn.SetActive(false);
                        m_otherTips.SellBtn.SetActive(false);
                        m_otherTips.ShowBtn.SetActive(false);
                        m_otherTips.ShowTips(m_CurrentItem);
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        SetShowData();
                        gameObject.SetActive(true);
                    }
                    transform.localPosition = BAG_POS;
                }
                break;
            default:
                break;
        }

        // A comparison moves this panel to BAG_POS; without one the comparison panel is hidden.
        if (m_bCompart)
        {
            transform.localPosition = BAG_POS;
            
        }
        else
        {
            m_compartTips.gameObject.SetActive(false);
        }
        
    }

    #region 设置属性
    /// <summary>
    /// Hides all attribute rows, then fills them. An empty GetBaseAttribute result is treated as a
    /// preview: local base values and placeholder random rows are shown with YuLanZi. Otherwise the
    /// item's own base, enhancement and random values are shown, and both cases then fill the two
    /// star-tier rows.
    /// </summary>
    void SetAttribute()
    {
        m_baseAttribute.ForEach(x => {x.SetActive(false);});
        m_randAttribute.ForEach(x => { x.SetActive(false); });

        List<string> test = new List<string>();
        m_CurrentItem.GetBaseAttribute(ref test);

        if (test.Count <= 0)
        {
            // Equipment value 10 with no base attributes leaves every row hidden and also skips
            // the star-tier rows below.
            if (m_CurrentItem.Equipment.Equals(10))
            {
                return;
            }

            YuLanZi.SetActive(true);
            //基础属性
            List<string> baseAttribute = new List<string>();
            m_CurrentItem.GetLocalBaseAttributeList(ref baseAttribute);
            for (int i = 0; i < baseAttribute.Count; i++)
            {
                GameObject obj = m_baseAttribute[i];
                // Entries are "name:value" strings and must contain a colon, because the part
                // after the first colon becomes the value label.
                string[] temp = baseAttribute[i].Split(':');
                obj.GetComponent<UILabel>().text = temp[0] + ":";
                obj.transform.FindChild("value").GetComponent<UILabel>().text = temp[1];
                obj.SetActive(true);
            }

            //随机属性
            int RandCount = m_CurrentItem.Quality <= 5 ? m_CurrentItem.Quality : 5;

            // RandCount is Quality capped at 5, and this loop shows RandCount - 1 placeholder
            // rows: Quality 3 shows 2, Quality 7 shows 4 and Quality 1 shows none.
            for (int i = 0; i < RandCount - 1; i++)
            {
                GameObject obj = m_randAttribute[i];
                // Placeholder text comes from languages 930142 and 930143 and is colored with
                // quality 2, like the real random attributes.
                obj.GetComponent<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930142), 2);
                obj.transform.FindChild("value").GetComponent<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(930143), 2);
                obj.SetActive(true);
            }
        }
        else
        {

            List<string> baseAttribute = new List<string>();
            List<string> randAttribute = new List<string>();
            List<string> baseStrongAttribute = new List<string>();
            m_CurrentItem.GetBaseAttribute(ref baseAttribute);
            m_CurrentItem.GetRandAttribute(ref randAttribute);
            m_CurrentItem.GetBaseStrongAttribute(ref baseStrongAttribute);

            for (int i = 0; i < baseAttribute.Count; i++)
            {
                GameObject obj = m_baseAttribute[i];
                string[] temp = baseAttribute[i].Split(':');
                obj.GetComponent<UILabel>().text = temp[0] + ":";
                // Enhancement bonus i is paired with base attribute i by position and added inside
                // an NGUI color tag. For example, base "x:100" with bonus "x:20" gives the value
                // "100[5AB4FF] +(20)[-]".
                if (baseStrongAttribute.Count > i)
                {
                    temp[1] = temp[1] + string.Format("[5AB4FF] +({0})[-]", baseStrongAttribute[i].Split(':')[1]);
                }
                obj.transform.FindChild("value").GetComponent<UILabel>().text = temp[1];
                obj.SetActive(true);
            }

            for (int i = 0; i < randAttribute.Count; i++)
            {
                GameObject obj = m_randAttribute[i];
                string[] temp = randAttribute[i].Split(':');
                // Random attributes always use quality 2 coloring, whatever the item's own
                // quality.
                obj.GetComponent<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(temp[0] + ":", 2);
                obj.transform.FindChild("value").GetComponent<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetStringByQuality(temp[1], 2);
                obj.SetActive(true);
            }
        }

        test = null;

        List<string> currentStart = new List<string>();
        List<string> nextStart = new List<string>();
        // Fills the current and next star-tier attribute lists in one call.
        m_CurrentItem.GetEquipStartAttribute(ref currentStart, ref nextStart);

        // Any exception in the star-tier rows is logged and swallowed, so SetShowData still goes
        // on to SetStoneInfo.
        try
        {
            StartAttribute[0].text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950177), m_CurrentItem.EquipQuality, m_CurrentItem.EquipStart);

            // Star 10 rolls over to the next quality at star 1: quality 3 star 10 shows quality 4
            // star 1 as the next tier, while quality 3 star 6 shows quality 3 star 7.
            if (m_CurrentItem.EquipStart != 10)
            {
                StartAttribute[1].text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950177), m_CurrentItem.EquipQuality, m_CurrentItem.EquipStart + 1);
            }
            else
            {
                StartAttribute[1].text = string.Format(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950177), m_CurrentItem.EquipQuality + 1,  1);
            }

            if (currentStart.Count <= 0)
            {

                StartAttribute[0].transform.FindChild("value").GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                // Only the first entry is shown, with its colon replaced by "+", so "x:5" becomes
                // "x+5".
                StartAttribute[0].transform.FindChild("value").GetComponent<UILabel>().text = currentStart[0].Replace(':','+');
            }
            if (nextStart.Count <= 0)
            {

                StartAttribute[1].transform.FindChild("value").GetComponent<UILabel>().text = string.Empty;

                // With no next-tier attributes the next value stays empty, unless the star table
                // entry for EquipStartID has m_next_id 0, in which case language 902702 is shown.
                Equip_starDef tempStar = SingleInstance.SingleInstance<Equip_starDefManager>.instance.GetDataByID(m_CurrentItem.EquipStartID);
                if (tempStar != null)
                {
                    if (tempStar.m_next_id.Equals(0))
                    {
                        StartAttribute[1].transform.FindChild("value").GetComponent<UILabel>().text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(902702);
                    }
                }
            }
            else
            {

                StartAttribute[1].transform.FindChild("value").GetComponent<UILabel>().text = nextStart[0].Replace(':', '+');
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }

    }
    #endregion


    #region 宝石镶嵌
    /// <summary>
    /// 设置宝石镶嵌信息
    /// </summary>
    void SetStoneInfo()
    {
        // Resets the gem slots to empty for the item's hole count, then overlays each inserted
        // stone by its hole_id. maxHole comes from the equipment table and is 0 when the item has
        // no entry there, which hides every slot.
        List<Stone_Item_Info> stoneInfo = m_CurrentItem.GetStone_Item_Info;

        int maxHole = 0;

        EquipmentDef det = SingleInstance.SingleInstance<EquipmentDefManager>.instance.GetDataByID(m_CurrentItem.ItemID);
        if (det != null)
        {
            maxHole = det.m_max_hole;
        }

        // Slots show only when the prefab has at least maxHole of them. With 4 slots and maxHole
        // 3, slots 0 to 2 show as empty with red default text and slot 3 hides; with maxHole 5,
        // all four hide.
        for (int i = 0; i < m_gemBacks.Count; i++)
        {
            if (m_gemBacks.Count >= maxHole && i < maxHole)
            {
                m_gemBacks[i].gameObject.SetActive(true);
                m_gemBacks[i].spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetStoneBackNameByType(Item_Stone_Type.NONE);
                m_gems[i].spriteName = string.Empty;
                m_gemDescs[i].text = SingleInstance.SingleInstance<Helpers>.instance.GetStoneAttributeByType(Item_Stone_Type.NONE);
                m_gemDescs[i].color = Color.red;

            }
            else
            {
                m_gemBacks[i].gameObject.SetActive(false);
            }
            
        }

        
        for (int i = 0; i < stoneInfo.Count; i++)
        {
            // hole_id is 1-based. Holes above maxHole, or all when the prefab has fewer slots than
            // maxHole, are skipped, but a hole_id of 0 would index -1 and throw.
            if (m_gemBacks.Count < maxHole || stoneInfo[i].hole_id > maxHole)
            {
                continue;
            }

            // The hole background takes the stone's type. A nonzero strone_data_id shows the gem's
            // icon and description in green; otherwise the empty typed hole shows that type's
            // attribute text in the shared non-red color.
            m_gemBacks[stoneInfo[i].hole_id - 1].spriteName = SingleInstance.SingleInstance<Helpers>.instance.GetStoneBackNameByType((Item_Stone_Type)stoneInfo[i].type);
            if (stoneInfo[i].strone_data_id != 0)
            {
                m_gems[stoneInfo[i].hole_id - 1].spriteName = stoneInfo[i].icon;
                m_gemDescs[stoneInfo[i].hole_id - 1].text = stoneInfo[i].desc;
                m_gemDescs[stoneInfo[i].hole_id - 1].color = new Color(0.03529412f, 0.88235295f, 0.15294118f);
            }
            else
            {
                m_gems[stoneInfo[i].hole_id - 1].spriteName = string.Empty;
                m_gemDescs[stoneInfo[i].hole_id - 1].text = SingleInstance.SingleInstance<Helpers>.instance.GetStoneAttributeByType((Item_Stone_Type)stoneInfo[i].type);
                m_gemDescs[stoneInfo[i].hole_id - 1].color = new Color(0.8862745f, 0.8862745f, 0.8862745f);
            }
        }
    }

    #endregion
}
