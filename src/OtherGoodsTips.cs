/*
 * Drives a tooltip for a non-equipment bag item. ShowTips stores the item, fills in its name,
 * icon, quality frame, level, type, description and sell price, and resets the description scroll
 * view. The button handlers wired in Start then act on that stored item: they send sell, use or
 * quick-slot messages to the map server, often after a confirmation hint. UseTenBtnCallBack
 * switches to a quantity panel whose slider, input box and plus and minus buttons share m_number
 * and m_maxNum, and SureBtnCallBack sends the chosen count. ShowTips has to run first, because the
 * handlers read the item it stores.
 */
using UnityEngine;
using P31;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

public class OtherGoodsTips : MonoBehaviour
{
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UISprite m_qua;
    [SerializeField]
    private GameObject m_bind;
    [SerializeField]
    private UILabel m_sellValue;
    [SerializeField]
    private UILabel m_desValue;

    [SerializeField]
    private GameObject m_sellBtn;
    [SerializeField]
    private GameObject m_useBtn;

    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private GameObject m_joinOne;
    [SerializeField]
    private GameObject m_joinTwo;
    [SerializeField]
    private GameObject m_usetenBtn;

    [SerializeField]
    private UILabel m_Type; //物品类型
    [SerializeField]
    private UILabel m_Sell;
    [SerializeField]
    private UILabel m_CantSell;
    [SerializeField]
    private UISprite m_SellType;

    [SerializeField]
    private UIGrid m_BtnGrid;
    [SerializeField]
    private GameObject m_ShowBtn;

    // 数量选择界面
    [SerializeField]
    private UIPanel m_ScrollViewPanel;
    /// <summary>
    /// Quantity panel shown by SetShowState(true). The sell area and the scroll view are hidden
    /// while it is open.
    /// </summary>
    [SerializeField]
    private GameObject BatchUsePanel;
    [SerializeField]
    private GameObject sell;
    [SerializeField]
    private GameObject m_sureBtn;
    [SerializeField]
    private GameObject m_cancelBtn;
    [SerializeField]
    private GameObject m_addBtn;
    [SerializeField]
    private GameObject m_subBtn;
    [SerializeField]
    private UIInput m_input;
    [SerializeField]
    private UILabel m_limitLab;
    [SerializeField]
    private UILabel m_numInBag;
    [SerializeField]
    private UISlider m_slider;
    
    /// <summary>
    /// Item shown in the tooltip. It is set only by ShowTips and read by every button handler.
    /// </summary>
    private Item m_CurrentItem;    
    /// <summary>
    /// Count chosen on the quantity panel. NumberChange and the plus and minus buttons keep it
    /// between 1 and m_maxNum.
    /// </summary>
    private int m_number;
    /// <summary>
    /// Upper bound for m_number: either the stack size or, for capped experience items, the uses
    /// the VIP table still allows.
    /// </summary>
    private int m_maxNum;
    /// <summary>
    /// Only ever cleared, in NumberChange when it clamps the count.
    /// </summary>
    private bool m_quickAccess;
    /// <summary>
    /// Cleared by the plus and minus buttons so the next NumSliderOnChange call does not overwrite
    /// m_number from the slider position. That call sets it again.
    /// </summary>
    private bool b_slider;
    private Vector3 CurrentPos = new Vector3(-224f, -303f, 0f);
    private Vector3 RightPos = new Vector3(19f, -303f, 0f);

    /// <summary>
    /// Hint text ids indexed by item quality minus one, so Quality must be 1 to 7: quality 1 picks
    /// 750001 and quality 7 picks 750010.
    /// </summary>
    private int[] TipLanguage = { 750001, 750002, 750003, 750004, 750005, 750009, 750010 };
    /// <summary>
    /// Local position the scroll panel is reset to each time the tooltip opens.
    /// </summary>
    private Vector3 Panelpos = new Vector3(-371f, 160f, 0f);
    /// <summary>
    /// Clip offset captured in Awake and restored by ShowTips, so each item starts from the panel's
    /// original scroll position.
    /// </summary>
    private Vector2 Paneloff = Vector2.zero;

    void Awake()
    {
        Paneloff = m_ScrollViewPanel.clipOffset;
    }

    private void Start()
    {
        // Each button's NGUI listener gets one handler here. OnDestroy removes the same set, so
        // both lists must be edited together.
        UIEventListener.Get(m_sellBtn).onClick += SellCallBack;
        UIEventListener.Get(m_useBtn).onClick += UseCallBack;
        UIEventListener.Get(m_joinOne).onClick += JoinOneCallBack;
        UIEventListener.Get(m_joinTwo).onClick += JoinTwoCallBack;
        UIEventListener.Get(m_usetenBtn).onClick += UseTenBtnCallBack;
        UIEventListener.Get(m_addBtn).onClick += AddOnPress;
        UIEventListener.Get(m_subBtn).onClick += SubOnPress;
        UIEventListener.Get(m_sureBtn).onClick += SureBtnCallBack;
        UIEventListener.Get(m_cancelBtn).onClick += CancelBtnCallBack;
    }

    private void OnDestroy()
    {
        UIEventListener.Get(m_sellBtn).onClick -= SellCallBack;
        UIEventListener.Get(m_useBtn).onClick -= UseCallBack;
        UIEventListener.Get(m_joinOne).onClick -= JoinOneCallBack;
        UIEventListener.Get(m_joinTwo).onClick -= JoinTwoCallBack;
        UIEventListener.Get(m_usetenBtn).onClick -= UseTenBtnCallBack;
        UIEventListener.Get(m_addBtn).onClick -= AddOnPress;
        UIEventListener.Get(m_subBtn).onClick -= SubOnPress;
        UIEventListener.Get(m_sureBtn).onClick -= SureBtnCallBack;
        UIEventListener.Get(m_cancelBtn).onClick -= CancelBtnCallBack;
    }

    public void ShowTips(Item item)
    {
        m_CurrentItem = item;
        SetShowData();
        // Resetting position and clip offset together undoes any scrolling left over from the
        // previous item.
        m_ScrollViewPanel.transform.localPosition = Panelpos;
        m_ScrollViewPanel.clipOffset = Paneloff;
        // A running SpringPanel would pull the panel back toward its old target, so its target is
        // moved to the reset position as well.
        SpringPanel spr = m_ScrollViewPanel.GetComponent<SpringPanel>();
        if (spr != null)
        {
            spr.target = Panelpos;
        }
        gameObject.SetActive(true);
        // Always opens on the detail view, hiding any quantity panel left open from before.
        SetShowState(false);
    }

    /// <summary>
    /// Expose the action buttons, their grid and ShowBtn to other code, read-only.
    /// </summary>
    public GameObject UseBtn { get { return m_useBtn; } }

    public GameObject SellBtn { get { return m_sellBtn; } }

    public GameObject JoinOne { get { return m_joinOne; } }

    public GameObject JoinTwo { get { return m_joinTwo; } }

    public GameObject UseTenBtn { get { return m_usetenBtn; } }

    public UIGrid BtnGrid { get { return m_BtnGrid; } }

    public GameObject ShowBtn { get { return m_ShowBtn; } }


    /// <summary>
    /// true shows the quantity panel and hides the sell area and the description scroll view; false
    /// does the reverse.
    /// </summary>
    public void SetShowState(bool state)
    {
        BatchUsePanel.SetActive(state);
        sell.SetActive(!state);
        m_ScrollViewPanel.gameObject.SetActive(!state);
    }

    private void SetShowData()
    {
        // With no item set, the previous contents stay on screen.
        if (m_CurrentItem == null)
        {
            return;
        }

        m_name.text = Helpers.instance.GetStringByQuality(m_CurrentItem.Name, m_CurrentItem.Quality);

        // The bind marker shows only when Bind equals 1; any other value hides it.
        m_bind.SetActive(false);
        if (m_CurrentItem.Bind.Equals(1))
        {
            m_bind.SetActive(true);
        }
        m_icon.spriteName = m_CurrentItem.Icon;
        m_qua.spriteName = Helpers.instance.GetQualityIconName(m_CurrentItem.Quality);
        m_qua.MakePixelPerfect();

        // m_sellValue always shows SellValue. Only m_Sell's row below is hidden for unsellable
        // items.
        m_sellValue.text = m_CurrentItem.SellValue.ToString();
        m_desValue.text = m_CurrentItem.Description;
        m_level.text = m_CurrentItem.EquipLevel.ToString();
        m_Type.text = m_CurrentItem.GetItemTypeToString();

        // The level text turns red when EquipLevel is above the main character's level, for
        // example a level 40 item for a level 35 character.
        if (m_CurrentItem.EquipLevel <= MainCharacter.instance.m_control.m_info.m_level)
        {
            m_level.color = Color.white;
        }
        else
        {
            m_level.color = Color.red;
        }

        // A SellValue of 0 marks the item as unsellable: the whole price row (m_Sell's parent) is
        // hidden and the cannot-sell label is shown.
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
            // SellType 2 picks one currency sprite at 0.8 scale, and every other value picks the
            // other at full scale. MakePixelPerfect resets the size, so the scale is applied after
            // it.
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
    }


    /// <summary>
    /// Asks for confirmation before selling the whole stack at its bag slot. The hint's second
    /// button sends one sell entry with the full count and closes both the hint and UIGoodsTips.
    /// The first button only closes the hint.
    /// </summary>
    private void SellCallBack(GameObject sender)
    {
        if (m_CurrentItem != null)
        {
            // A Quality outside 1 to 7 falls outside TipLanguage and throws before the hint opens.
            string tip = Helpers.instance.GetLanguageString(TipLanguage[m_CurrentItem.Quality - 1]);
            UICommonHint hintPanel = UIManager.instance.OpenUI<UICommonHint>();
            // The question is the 40022 text followed by the quality-coloured name and the count,
            // with the quality tip on a new line.
            hintPanel.SetHint(HintType.T2, string.Format(Helpers.instance.GetLanguageString(40022) + "{0}*{1}？", Helpers.instance.GetStringByQuality(m_CurrentItem.Name, m_CurrentItem.Quality), m_CurrentItem.number) + "\n" + tip, Helpers.instance.GetLanguageString(70002), () =>
            {
                UIManager.instance.CloseUI<UICommonHint>();
            },
            Helpers.instance.GetLanguageString(70001), () =>
            {
                c2gs_bag_sell_items cmd = new c2gs_bag_sell_items();
                sell_item_info info = new sell_item_info();
                info.index = m_CurrentItem.PackagePos;
                info.num = m_CurrentItem.number;
                cmd.sell_infos.Add(info);
                MapServer.instance.Send(cmd, GameCode.cmd_c2gs_bag_sell_items);
                UIManager.instance.CloseUI<UIGoodsTips>();
                UIManager.instance.CloseUI<UICommonHint>();
            });
        }
    }

    /// <summary>
    /// Chooses what using the item means by its type and detailtype, tested in order: task items,
    /// then monster cards with detailtype 1, then one else-if chain that ends in a plain use of one
    /// item. Expects ShowTips to have set m_CurrentItem.
    /// </summary>
    private void UseCallBack(GameObject sender)
    {
        if (m_CurrentItem.GetItemType == ITEM_TYPE.TASK_ITEM)
        {
            // Task items need EquipLevel at or below Helpers.level. Either way the tooltip closes
            // and the rest of the method is skipped.
            if (m_CurrentItem.EquipLevel <= Helpers.level)
            {
                TaskManager.instance.UseItemGetTask(m_CurrentItem);
            }
            else
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.instance.GetLanguageString(800013));
            }
            UIManager.instance.CloseUI<UIGoodsTips>();
            return;
        }


        // Only detailtype 1 returns here. Other monster cards match no branch of the chain below
        // and reach the final plain use.
        if (m_CurrentItem.GetItemType == ITEM_TYPE.MONSTERCARD_ITEM)
        {
            if (m_CurrentItem.detailtype == 1)
            {
                UIManager.instance.CloseAllUI();
                UIManager.instance.OpenUI<UISkill>(PanelShowStyle.CenterScaleBigNomal);
                return;
            }
        }
        if (m_CurrentItem.GetItemType == ITEM_TYPE.EXPEND_ITEM && m_CurrentItem.detailtype == 2)
        {
            // Tower-type maps may forbid this item. The check is skipped on every other map.
            if (SceneHelper.s_currentMapType == CommonEnum.Map_Type.Tower || SceneHelper.s_currentMapType == CommonEnum.Map_Type.TeamTower)
            {
                if (EndlessPurgatoryManager.instance.IsLimitUseProp(m_CurrentItem.ItemID))
                {
                    UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(70344), Helpers.instance.GetStringByQuality(m_CurrentItem.Name, m_CurrentItem.Quality)));
                    return;
                }
            }
            // This branch alone sends type 0. It first records the slot on RightButton.g_this,
            // shields all UI, hides the bottom buttons and closes every panel, then sends.
            RightButton.g_this.m_packagePos = m_CurrentItem.PackagePos;

            c2gs_use_item sendMessage = new c2gs_use_item() { index = m_CurrentItem.PackagePos, type = 0, num = 1 };
            UIRootInstrance.instance.ShieldAllUI(true);
            UIRootInstrance.instance.bIsBottomFlag = false;
            UIEventManager.instance.OnEvent(UIEventEnum.BottomBtns, false, (System.Action)null);

            UIManager.instance.CloseAllUI();
            MapServer.instance.Send(sendMessage, GameCode.cmd_c2gs_use_item);
        }
        else if (m_CurrentItem.GetItemType == ITEM_TYPE.NORMAL_ITEM && m_CurrentItem.detailtype == 1)
        {
            UIManager.instance.CloseUI<UIGoodsTips>();
            // The tooltip closes first. The use is sent only if the 2.5 second progress bar
            // reports true to its callback.
            CommonProgressControl.instance.ProgressActive(2.5f, string.Format(Helpers.instance.GetLanguageString(800014), m_CurrentItem.Name), delegate(bool state)
            {
                if (state)
                {
                    c2gs_use_item sendMessage = new c2gs_use_item() { index = m_CurrentItem.PackagePos, num = 1 };
                    MapServer.instance.Send(sendMessage, GameCode.cmd_c2gs_use_item);
                }
            });
        }
        else if (m_CurrentItem.GetItemType == ITEM_TYPE.NORMAL_ITEM && m_CurrentItem.detailtype == 2)
        {
            GlobalVariableDef data = GlobalVariableDefManager.instance.GetDataByID(1);
            // Players exactly at the server level cap are refused with a hint, and nothing is
            // sent.
            if (GameGlobalData.instance.playerData.m_info.m_level == Helpers.instance.curServerLvLimit)
            {
                UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(902351));
                return;
            }
            int tempId = VIPHelper.instance.GetID(GameGlobalData.instance.playerData.m_vipLevel);
            VipDef vipdeData = VipDefManager.instance.GetDataByID(tempId);
            // m_add_exp_item is a comma list of per-item use limits taken from the player's VIP
            // row.
            string CurrVipInfo = vipdeData.m_add_exp_item;
            string[] infos = CurrVipInfo.Split(',');

            // The list index is ItemID minus one base, or minus a second base when that is
            // negative. For example, an ItemID 2 above the first base gives index 2, which is
            // checked against m_expballUseCount[2].
            int infIndex = m_CurrentItem.ItemID - 47100006;
            if (infIndex < 0)
            {
                infIndex = m_CurrentItem.ItemID - 47100001;
            }
            int TotleCanUse = int.Parse(infos[infIndex]);
            int HaveUseCount = GameGlobalData.instance.m_expballUseCount[infIndex];
            // Use is allowed while the used count differs from the limit. Once they are equal, the
            // limit hint is shown instead.
            if (TotleCanUse != HaveUseCount)
            {
                int num = 1;
                string useTextColorTips = string.Empty;
                if (m_CurrentItem.Param2 == 1 || m_CurrentItem.Param2 == 3)
                    useTextColorTips = Helpers.instance.GetLanguageString(40007);
                else
                    useTextColorTips = Helpers.instance.GetLanguageString(27028);


                UICommonHint hintPanel = UIManager.instance.OpenUI<UICommonHint>();
                // The shown value is num * Param1 / 10000 in integer arithmetic: Param1 25000 with
                // num 1 gives 2. The second button sends the use with num and closes the tooltip.
                hintPanel.SetHint(HintType.T2, string.Format(Helpers.instance.GetLanguageString(30082), m_CurrentItem.Name, num, (num * m_CurrentItem.Param1 / 10000).ToString()), Helpers.instance.GetLanguageString(70002), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                },
                Helpers.instance.GetLanguageString(70001), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                    c2gs_use_item useItem = new c2gs_use_item() { index = m_CurrentItem.PackagePos, num = num };
                    MapServer.instance.Send(useItem, GameCode.cmd_c2gs_use_item);
                    UIManager.instance.CloseUI<UIGoodsTips>();
                });
            }
            else
            {
                UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(902341));
            }



        }
        else if (m_CurrentItem.GetItemType == ITEM_TYPE.SUMMON_ITEM)
        {
            // Summon items need a CallBossDef row keyed by ItemID and a MonsterPropertyDef for its
            // monster. A missing row logs an error and stops.
            CallBossDef cdata = CallBossDefManager.instance.GetDataByID(m_CurrentItem.ItemID);
            if (cdata == null)
            {
                UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Framework_Core_U3D_Logic_Individuation, "策划你少配置了,快去配上 callboss表，ID：" + m_CurrentItem.ItemID, true);
                return;
            }

            // A nonzero m_mapid limits the summon to that one map. With 0, any map except 301 is
            // allowed. Both refusals close the tooltip.
            if (cdata.m_mapid != 0)
            {
                if (GameGlobalData.instance.mapData.m_mapID != cdata.m_mapid)
                {
                    string callboss = LanguageManager.instance.GetValueById(10162);
                    UIHelper.ShowHintOnlyOK(callboss);
                    UIManager.instance.CloseUI<UIGoodsTips>();
                    return;
                }
            }
            else
            {
                if (GameGlobalData.instance.mapData.m_mapID == 301)
                {
                    string callboss = LanguageManager.instance.GetValueById(10163);
                    UIHelper.ShowHintOnlyOK(callboss);
                    UIManager.instance.CloseUI<UIGoodsTips>();
                    return;
                }
            }

            MonsterPropertyDef mdef = MonsterPropertyDefManager.instance.GetDataByID(cdata.m_monsterid);
            if (mdef == null)
            {
                UnityCommon.DebugTools.DebugHelper.LogError(UnityCommon.DebugTools.DebugTypeEnum.Framework_Core_U3D_Logic_Individuation, "靠,策划你又少配置了,快去配上 callboss表查找monster，怪物ID：" + cdata.m_monsterid, true);
                return;
            }
            string Hint;
            // The hint wording depends on whether the summon costs gold. The costed form also
            // shows m_bindgold.
            if (cdata.m_gold == 0)
            {
                Hint = string.Format(LanguageManager.instance.GetValueById(906301), m_CurrentItem.Name, mdef.m_name);
            }
            else
            {
                Hint = string.Format(LanguageManager.instance.GetValueById(10155), cdata.m_gold, m_CurrentItem.Name, mdef.m_name, cdata.m_bindgold);
            }           
            UIHelper.ShowHintOkCancal(Hint, () =>
            {
                UIManager.instance.CloseUI<UICommonHint>();
                UIManager.instance.CloseUI<UIGoodsTips>();
            },
            () =>
            {
                // Blocked only when both balances fall short. For example, a summon needing 100
                // bound gold and 200 gold passes when the player holds 50 bound gold and 300 gold.
                if (GameGlobalData.instance.playerData.m_bindGold < cdata.m_bindgold && GameGlobalData.instance.playerData.m_gold < cdata.m_gold)
                {
                    UIHelper.ShowNoGold();
                }
                else
                {

                    // Maps without a SafeAreaXmlConfig skip the safe-area test.
                    SafeAreaXmlConfig safeAreaConfig = GameGlobalData.instance.mapData.m_mapData.Get<SafeAreaXmlConfig>();
                    if (safeAreaConfig != null)
                    {
                        // Copies the position and moves z into y, zeroing z, so Rect.Contains
                        // (which reads x and y) tests the character's x and z against each rect.
                        Vector3 pos = MainCharacter.instance.m_control.m_info.m_pos;
                        pos.y = pos.z;
                        pos.z = 0;
                        bool isSafe = false;
                        foreach (var item in safeAreaConfig.data)
                        {
                            if (item.m_rect.Contains(pos))
                            {
                                isSafe = true;
                                break;
                            }
                        }
                        // Summoning inside any safe rect is refused with a hint, and no request is
                        // sent.
                        if (isSafe)
                        {
                            UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(10165));
                            return;
                        }
                    }
                    c2gs_use_item useCallBoss = new c2gs_use_item() { index = m_CurrentItem.PackagePos, num = 1 };
                    MapServer.instance.Send(useCallBoss, GameCode.cmd_c2gs_use_item);
                    UIManager.instance.CloseUI<UICommonHint>();
                    UIManager.instance.CloseUI<UIGoodsTips>();
                }
            });
        }
        else if (m_CurrentItem.GetItemType == ITEM_TYPE.EXPEND_ITEM && m_CurrentItem.detailtype == 8)
        {
            // Requires a team. The tooltip closes whether or not the request is sent.
            if (TeamManager.instance.HaveTeam())
            {
                c2gs_use_item ru = new c2gs_use_item() { index = m_CurrentItem.PackagePos, num = 1 };
                MapServer.instance.Send(ru, GameCode.cmd_c2gs_use_item);
            }
            else
            {
                UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, Helpers.Language(920301));
            }
            UIManager.instance.CloseUI<UIGoodsTips>();
        }
        else if (m_CurrentItem.GetItemType == ITEM_TYPE.EXPEND_ITEM && m_CurrentItem.detailtype == 9)
        {
            // Refreshes the VIP allowance first. Remaining uses are expreefNum minus
            // ExpScrollUseCount: 5 allowed with 3 used leaves 2, and that number appears in the
            // confirm hint.
            VIPHelper.instance.RefExpreelTimes(Helpers.playerData.m_vipLevel);
            string hint = string.Empty;
            string canal = string.Empty;
            string ok = string.Empty;
            if (VIPHelper.instance.expreefNum - Helpers.instance.ExpScrollUseCount > 0)
            {
                hint = string.Format(Helpers.Language(952251), m_CurrentItem.Name, VIPHelper.instance.expreefNum - Helpers.instance.ExpScrollUseCount);
                ok = Helpers.Language(70001);
                canal = Helpers.Language(70002);
                UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.T2, hint, canal, () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                }, ok, () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                    c2gs_use_item useItem = new c2gs_use_item() { index = m_CurrentItem.PackagePos, num = 1 };
                    MapServer.instance.Send(useItem, GameCode.cmd_c2gs_use_item);
                    UIManager.instance.CloseUI<UIGoodsTips>();
                });
            }
            else
            {
                // With no uses left, the second button opens recharge instead of using the item.
                hint = Helpers.Language(952252);
                canal = Helpers.Language(70002);
                ok = Helpers.Language(952357);
                UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.T2, hint, canal, () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                }, ok, () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                    Helpers.instance.OpenRecharge(string.Empty);
                });
            }
            
        }
        else
        {
            // Every type not matched above is used one at a time, with no confirmation.
            c2gs_use_item sendMessage = new c2gs_use_item() { index = m_CurrentItem.PackagePos, num = 1 };
            MapServer.instance.Send(sendMessage, GameCode.cmd_c2gs_use_item);
            UIManager.instance.CloseUI<UIGoodsTips>();
        }
    }

    /// <summary>
    /// Puts the item in quick slot 1 (server index 5) unless it already sits in quick slot 2, so
    /// one item never fills both slots. A null item or a clash shows message 902401 formatted with
    /// 2.
    /// </summary>
    private void JoinOneCallBack(GameObject sender)
    {
        if (m_CurrentItem != null && GameGlobalData.instance.settingData.QuickKeyTwo != m_CurrentItem.ItemID)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.BLL_UI_SetQuickItem, QuickIndex_Type.QuickIndex1, m_CurrentItem);

            c2gs_quick_item_change msg = new c2gs_quick_item_change();
            msg.index = 5;
            msg.value = m_CurrentItem.ItemID;
            MapServer.instance.Send(msg, GameCode.cmd_c2gs_quick_item_change);

            UIManager.instance.CloseUI<UIGoodsTips>();
        }
        else
        {
            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(902401), 2));
        }
    }

    /// <summary>
    /// Mirror of JoinOneCallBack for slot 2: it uses server index 6, checks slot 1 for a clash, and
    /// formats the message with 1.
    /// </summary>
    private void JoinTwoCallBack(GameObject sender)
    {
        if (m_CurrentItem != null && GameGlobalData.instance.settingData.QuickKeyOne != m_CurrentItem.ItemID)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.BLL_UI_SetQuickItem, QuickIndex_Type.QuickIndex2, m_CurrentItem);

            c2gs_quick_item_change msg = new c2gs_quick_item_change();
            msg.index = 6;
            msg.value = m_CurrentItem.ItemID;
            MapServer.instance.Send(msg, GameCode.cmd_c2gs_quick_item_change);

            UIManager.instance.CloseUI<UIGoodsTips>();
        }
        else
        {
            UIEventManager.instance.OnEvent(UIEventEnum.NewMessage, string.Format(Helpers.Language(902401), 1));
        }
    }

    /// <summary>
    /// Opens the quantity panel for chest and normal items only; other types do nothing. The panel
    /// ends up at the maximum count, because the slider and input values set first are overwritten
    /// further down.
    /// </summary>
    private void UseTenBtnCallBack(GameObject sender)
    {
        if (m_CurrentItem != null)
        {
            if (m_CurrentItem.GetItemType == ITEM_TYPE.CHEST_ITEM || m_CurrentItem.GetItemType == ITEM_TYPE.NORMAL_ITEM)
            {
                m_maxNum = (int)m_CurrentItem.number;
                m_numInBag.text = m_maxNum.ToString();              
                m_slider.value = 1f / m_maxNum;
                m_input.value = "1";

                // For capped experience items, IDs below the upper base keep the stack size and
                // hide the limit label. Others cap at limit minus used: a limit of 10 with 4 used
                // gives m_maxNum 6, while the bag label still shows the stack size.
                if (m_CurrentItem.GetItemType == ITEM_TYPE.NORMAL_ITEM && m_CurrentItem.detailtype == 2)
                {
                    GlobalVariableDef data = GlobalVariableDefManager.instance.GetDataByID(1);
                    if (GameGlobalData.instance.playerData.m_info.m_level == Helpers.instance.curServerLvLimit)
                    {
                        UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(902351));
                        return;
                    }
                    int tempId = VIPHelper.instance.GetID(GameGlobalData.instance.playerData.m_vipLevel);
                    VipDef vipdeData = VipDefManager.instance.GetDataByID(tempId);
                    string CurrVipInfo = vipdeData.m_add_exp_item;
                    string[] infos = CurrVipInfo.Split(',');
                    if (m_CurrentItem.ItemID - 47100006 < 0)
                    {
                        m_maxNum = m_CurrentItem.number;
                        m_numInBag.text = m_maxNum.ToString();
                        m_limitLab.gameObject.SetActive(false);
                    }
                    else
                    {
                        int infIndex = m_CurrentItem.ItemID - 47100006;
                        int TotleCanUse = int.Parse(infos[infIndex]);
                        int HaveUseCount = GameGlobalData.instance.m_expballUseCount[infIndex];
                        int NowCanUse = TotleCanUse - HaveUseCount;

                        m_maxNum = NowCanUse;
                        m_numInBag.text = m_CurrentItem.number.ToString();
                        m_limitLab.gameObject.SetActive(true);
                        m_limitLab.text = string.Format(Helpers.Language(952090), NowCanUse);
                    }
                }
                else
                {
                    m_maxNum = m_CurrentItem.number;
                    m_numInBag.text = m_maxNum.ToString();
                    m_limitLab.gameObject.SetActive(false);
                }
                // Writes the input's label directly, so the box displays the maximum while
                // m_input.value keeps the "1" set above.
                m_input.label.text = m_maxNum.ToString();
                m_number = m_maxNum;
                m_slider.value = 1f;
                SetShowState(true);
            }
        }
    }

    /// <summary>
    /// Sends the count chosen on the quantity panel, never more than the stack: choosing 8 with 5
    /// in the bag sends 5. Capped experience items repeat UseCallBack's level-cap and VIP-limit
    /// checks first.
    /// </summary>
    private void SureBtnCallBack(GameObject sender)
    {
        if (m_CurrentItem.GetItemType == ITEM_TYPE.NORMAL_ITEM && m_CurrentItem.detailtype == 2)
        {
            GlobalVariableDef data = GlobalVariableDefManager.instance.GetDataByID(1);
            if (GameGlobalData.instance.playerData.m_info.m_level == Helpers.instance.curServerLvLimit)
            {
                UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(902351));
                return;
            }
            int tempId = VIPHelper.instance.GetID(GameGlobalData.instance.playerData.m_vipLevel);
            VipDef vipdeData = VipDefManager.instance.GetDataByID(tempId);
            string CurrVipInfo = vipdeData.m_add_exp_item;
            string[] infos = CurrVipInfo.Split(',');

            int infIndex = m_CurrentItem.ItemID - 47100006;
            if (infIndex < 0)
            {
                infIndex = m_CurrentItem.ItemID - 47100001;
            }
            int TotleCanUse = int.Parse(infos[infIndex]);
            int HaveUseCount = GameGlobalData.instance.m_expballUseCount[infIndex];
            if (TotleCanUse != HaveUseCount)
            {
                int num = m_CurrentItem.number < m_number ? m_CurrentItem.number : m_number;
                string useTextColorTips = string.Empty;
                if (m_CurrentItem.Param2 == 1 || m_CurrentItem.Param2 == 3)
                    useTextColorTips = Helpers.instance.GetLanguageString(40007);
                else
                    useTextColorTips = Helpers.instance.GetLanguageString(27028);


                UICommonHint hintPanel = UIManager.instance.OpenUI<UICommonHint>();
                // Here Param1 is divided before multiplying, so Param1 25000 with num 3 shows 2 *
                // 3 = 6.
                hintPanel.SetHint(HintType.T2, string.Format(Helpers.instance.GetLanguageString(30082), m_CurrentItem.Name, num, (m_CurrentItem.Param1 / 10000 * num).ToString()), Helpers.instance.GetLanguageString(70002), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                },
                Helpers.instance.GetLanguageString(70001), () =>
                {
                    UIManager.instance.CloseUI<UICommonHint>();
                    c2gs_use_item useItem = new c2gs_use_item() { index = m_CurrentItem.PackagePos, num = num };
                    MapServer.instance.Send(useItem, GameCode.cmd_c2gs_use_item);
                    UIManager.instance.CloseUI<UIGoodsTips>();
                });
            }
            else
            {
                UIHelper.ShowHintOnlyOK(LanguageManager.instance.GetValueById(902341));
            }
        }
        else
        {
            if (m_CurrentItem.number >= m_number)
            {
                c2gs_use_item useItem = new c2gs_use_item
                {
                    index = m_CurrentItem.PackagePos,
                    num = m_number
                };
                MapServer.instance.Send(useItem, GameCode.cmd_c2gs_use_item);
                UIManager.instance.CloseUI<UIGoodsTips>();
            }
            else
            {
                c2gs_use_item useItem = new c2gs_use_item
                {
                    index = m_CurrentItem.PackagePos,
                    num = m_CurrentItem.number
                };
                MapServer.instance.Send(useItem, GameCode.cmd_c2gs_use_item);
                UIManager.instance.CloseUI<UIGoodsTips>();
            }
        }
        
    }



    /// <summary>
    /// Returns to the detail view without sending anything.
    /// </summary>
    private void CancelBtnCallBack(GameObject sender)
    {
        SetShowState(false);
    }

    /// <summary>
    /// Maps the slider position onto the count with truncation: m_maxNum 7 at 0.5 gives 3. The
    /// first call after a plus or minus press is skipped because b_slider is false, which keeps the
    /// count those buttons set.
    /// </summary>
    public void NumSliderOnChange()
    {
        if (m_CurrentItem != null&&b_slider)
        {
            m_number = (int)(m_maxNum * m_slider.value);
            m_input.value = m_number.ToString() ;
        }
        b_slider = true;
    }

    /// <summary>
    /// Parses the input into m_number and moves the slider to match, then clamps. Text that fails
    /// to parse gives 0 and, like any value under 1, becomes 1. A value above m_maxNum becomes
    /// m_maxNum, or 1 when m_maxNum is 0. Either clamp also clears m_quickAccess and stops any
    /// coroutine started under the name ContinuedOnPress.
    /// </summary>
    public void NumberChange()
    {
        if (m_CurrentItem != null)
        {
            int.TryParse(m_input.value, out m_number);
            m_slider.value = m_number / (float)m_maxNum;
            if (m_number < 1)
            {
                m_input.value = "1";
                m_slider.value = 1f / m_maxNum;
                int.TryParse(m_input.value,out m_number);
                m_quickAccess = false;
                StopCoroutine("ContinuedOnPress");
            }
            else if(m_maxNum < m_number)
            {
                m_input.value = m_maxNum != 0 ? m_maxNum.ToString() : "1";
                m_slider.value = m_maxNum != 0 ? m_maxNum : 1;
                int.TryParse(m_input.value, out m_number);
                m_quickAccess = false;
                StopCoroutine("ContinuedOnPress");
            }
        }
    }

    /// <summary>
    /// Decrements with a floor of 1, so a count of 1 stays 1.
    /// </summary>
    private void SubOnPress(GameObject sender)
    {
        b_slider = false;
        m_number--;
        m_number = m_number <= 1 ? 1 : m_number;
        m_input.value = m_number.ToString();
    }

    /// <summary>
    /// Increments with a ceiling of m_maxNum, so 3 of 3 stays 3.
    /// </summary>
    private void AddOnPress(GameObject sender)
    {
        b_slider = false;
        m_number++;
        m_number = m_number >= m_maxNum ? m_maxNum : m_number;
        m_input.value = m_number.ToString();
    }
}
