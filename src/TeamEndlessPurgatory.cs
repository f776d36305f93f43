/*
 * Drives the team section of the endless purgatory panel: browsing layers, raising the team bonus,
 * buying attempts and starting a challenge. Layer, cost and count values are read from the
 * EndlessPurgatoryManager singleton, and Refresh redraws the page from them after each layer
 * change. Spending and entering go through confirmation hints and server packets. Replies come
 * back as UIEventManager events whose handlers update the matching labels. Subscriptions last from
 * Awake to OnDestroy, so handlers also run while the object is hidden.
 */
using UnityEngine;
using SingleInstance;

public class TeamEndlessPurgatory : MonoBehaviour
{
    #region PROPERTY

    [SerializeField]
    private UILabel m_layerNumber;
    [SerializeField]
    private UILabel m_bossName;
    [SerializeField]
    private UILabel m_bossLevel;
    [SerializeField]
    private UILabel m_fightingText;
    [SerializeField]
    private UILabel m_fightingLabel;
    [SerializeField]
    private UILabel m_reward;
    [SerializeField]
    private UILabel m_ruleText;
    [SerializeField]
    private UILabel m_ruleLabel;
    [SerializeField]
    private UILabel m_plusText;
    [SerializeField]
    private UILabel m_plusLabel;
    [SerializeField]
    private UILabel m_spend;
    [SerializeField]
    private UILabel m_sureSpend;
    [SerializeField]
    private UILabel m_surplusText;
    [SerializeField]
    private UILabel m_surplusLabel;
    [SerializeField]
    private UILabel m_dekaron;
    [SerializeField]
    private UIButton m_sureBuyButton;
    [SerializeField]
    private GameObject m_last;
    [SerializeField]
    private GameObject m_next;
    [SerializeField]
    private UIButton m_dekaronButton;
    [SerializeField]
    private Prop[] m_prop;
    [SerializeField]
    private UIGrid m_grid;
    [SerializeField]
    private UISprite m_sprite;
    [SerializeField]
    private GameObject m_pass;

    #endregion

    #region SYSTEM_FUNCTION

    /// <summary>
    /// Subscribing here rather than on enable keeps the handlers attached while Hide deactivates
    /// the object; OnDestroy removes the same five.
    /// </summary>
    void Awake()
    {
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.PurgatoryTeamPlusSuccess, PlusSuccess);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.PurgatoryTeamPlusFail, PlusFail);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.PurgatoryTeamBuyTimeSuccess, BuyTimeSuccess);
        SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.PurgatoryTeamBuyTimeFail, BuyTimeFail);

        SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.PurgatoryReset, PurgatoryReset);
    }

    void Start()
    {
        m_fightingText.text = Helpers.Language(10034);
        // Each value label is moved to sit just right of its caption, offset by the caption's
        // width; this runs after the caption text is set so the offset uses that text.
        m_fightingLabel.transform.localPosition = m_fightingText.transform.localPosition + m_fightingText.localSize.x * Vector3.right;

        m_reward.text = Helpers.Language(10036);

        m_ruleText.text = Helpers.Language(10031);
        m_ruleLabel.text = Helpers.Language(360004);
        // Turns each literal "/n" in the rule text into a real newline.
        m_ruleLabel.text = m_ruleLabel.text.Replace("/n", "\n");

        m_plusText.text = Helpers.Language(10028);
        m_plusLabel.transform.localPosition = m_plusText.transform.localPosition + m_plusText.localSize.x * Vector3.right;
        m_sureSpend.text = Helpers.Language(10030);

        m_surplusText.text = Helpers.Language(10037);
        m_surplusLabel.transform.localPosition = m_surplusText.transform.localPosition + m_surplusText.localSize.x * Vector3.right;

        m_dekaron.text = Helpers.Language(10039);
    }

    void OnDestroy()
    {
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.PurgatoryTeamPlusSuccess, PlusSuccess);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.PurgatoryTeamPlusFail, PlusFail);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.PurgatoryTeamBuyTimeSuccess, BuyTimeSuccess);
        SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.PurgatoryTeamBuyTimeFail, BuyTimeFail);

        SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.PurgatoryReset, PurgatoryReset);
    }

    #endregion

    #region SYSTEM_METHOD

    public void Show()
    {
        this.gameObject.SetActive(true);
        Refresh();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Redraws the page for the layer in teamLayer. The arrows show only where a move is possible,
    /// so at layer 1 of 10 only the next arrow is visible. If GetTeam returns null the arrows still
    /// update but every other widget keeps its old content.
    /// </summary>
    void Refresh()
    {
        m_last.SetActive(SingleInstance<EndlessPurgatoryManager>.instance.teamLayer > 1);
        m_next.SetActive(SingleInstance<EndlessPurgatoryManager>.instance.teamLayer < SingleInstance<EndlessPurgatoryManager>.instance.teamLayers);
        EndlessPurgatoryData mData = SingleInstance<EndlessPurgatoryManager>.instance.GetTeam(SingleInstance<EndlessPurgatoryManager>.instance.teamLayer);

        if(mData != null)
        {
            m_sprite.spriteName = mData.sprite;
            // Marks the viewed layer as passed when it is at or below teamMaxLayer, e.g. viewing
            // layer 3 with max 5 shows the marker.
            m_pass.SetActive(SingleInstance<EndlessPurgatoryManager>.instance.teamLayer <= SingleInstance<EndlessPurgatoryManager>.instance.teamMaxLayer);
            m_layerNumber.text = string.Format(Helpers.Language(360003), mData.purgatoryLayer);
            m_bossName.text = mData.bossName;
            m_bossLevel.text = string.Format(Helpers.Language(10035), mData.bossLevel);

            m_fightingLabel.text = mData.fighting.ToString();

            // Fills prop slots in order and resets the rest: with four slots and two props, slots
            // 0 and 1 show props and 2 and 3 are cleared; the grid is repositioned afterwards to
            // lay out the result.
            for(int i = 0; i < m_prop.Length; i++)
            {
                if(mData.prop.Count > i)
                {
                    m_prop[i].Set(mData.prop[i]);
                }
                else
                {
                    m_prop[i].Reset();
                }
            }
            m_grid.Reposition();

            m_plusLabel.text = string.Format(Helpers.Language(10029), SingleInstance<EndlessPurgatoryManager>.instance.teamPlus);
            m_spend.text = SingleInstance<EndlessPurgatoryManager>.instance.teamCost.ToString();
            m_surplusLabel.text = SingleInstance<EndlessPurgatoryManager>.instance.teamSurplus.ToString();
        }
    }

    #endregion

    #region CALLBACK

    /// <summary>
    /// Reply to the promote request sent from SureSpendOnClick; it redraws bonus and cost and
    /// re-enables the confirm button that the request disabled.
    /// </summary>
    void PlusSuccess()
    {
        m_plusLabel.text = string.Format(Helpers.Language(10029), SingleInstance<EndlessPurgatoryManager>.instance.teamPlus);
        m_spend.text = SingleInstance<EndlessPurgatoryManager>.instance.teamCost.ToString();

        m_sureBuyButton.isEnabled = true;
    }

    /// <summary>
    /// Re-enables the confirm button so a failed promote does not leave it disabled.
    /// </summary>
    void PlusFail()
    {
        m_sureBuyButton.isEnabled = true;
    }

    /// <summary>
    /// Only the remaining attempts label depends on a purchase, so only it is redrawn.
    /// </summary>
    void BuyTimeSuccess()
    {
        m_surplusLabel.text = SingleInstance<EndlessPurgatoryManager>.instance.teamSurplus.ToString();
    }

    void BuyTimeFail()
    {

    }

    #endregion

    #region NGUI_CALLBACK

    /// <summary>
    /// Clamped at layer 1; Refresh runs even when nothing changed.
    /// </summary>
    public void LastOnClick()
    {
        if(SingleInstance<EndlessPurgatoryManager>.instance.teamLayer > 1)
        {
            SingleInstance<EndlessPurgatoryManager>.instance.teamLayer -= 1;
        }
        Refresh();
    }

    /// <summary>
    /// Clamped at teamLayers, the highest layer.
    /// </summary>
    public void NextOnClick()
    {
        if(SingleInstance<EndlessPurgatoryManager>.instance.teamLayer < SingleInstance<EndlessPurgatoryManager>.instance.teamLayers)
        {
            SingleInstance<EndlessPurgatoryManager>.instance.teamLayer += 1;
        }
        Refresh();
    }

    /// <summary>
    /// Checks in order. A bonus already at its maximum gives an OK hint only. Gold below teamCost
    /// offers recharge. Otherwise a confirmation naming teamCost and teamDeltaPlus sends the
    /// promote request.
    /// </summary>
    public void SureSpendOnClick()
    {
        string mMsg = string.Empty;

        if(SingleInstance<EndlessPurgatoryManager>.instance.isTeamMaxPlus)
        {
            mMsg = Helpers.Language(10042);
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OK, mMsg, Helpers.Language(70001), delegate ()
            {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            });
        }
        else if(Helpers.playerData.m_gold < SingleInstance<EndlessPurgatoryManager>.instance.teamCost)
        {
            mMsg = Helpers.Language(100016);
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.YesOrNo, mMsg, Helpers.Language(70002), delegate ()
            {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, Helpers.Language(70339), delegate ()
            {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                SingleInstance<UIManager>.instance.CloseUI<UIEndlessPurgatory>(PanelShowStyle.Nomal);
                // The recharge choice closes both the hint and this panel, opens recharge with the
                // panel's type name, and sets purgatoryType to Team.
                SingleInstance<Helpers>.instance.OpenRecharge(typeof(UIEndlessPurgatory).ToString());
                SingleInstance<EndlessPurgatoryManager>.instance.purgatoryType = Purgatory_Type.Team;
            });
        }
        else
        {
            mMsg = string.Format(Helpers.Language(10041), SingleInstance<EndlessPurgatoryManager>.instance.teamCost, SingleInstance<EndlessPurgatoryManager>.instance.teamDeltaPlus);
            SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.YesOrNo, mMsg, Helpers.Language(70002), delegate ()
            {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
            }, Helpers.Language(70001), delegate ()
            {
                SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                ProtoNetWorkMessage.c2gs_tower_promote packet = new ProtoNetWorkMessage.c2gs_tower_promote();
                packet.type = 1;
                SingleInstance<MapServer>.instance.Send(packet, ProtoNetWorkMessage.GameCode.cmd_c2gs_tower_promote);

                // Stays disabled until PlusSuccess or PlusFail arrives, which blocks a second
                // request while one is pending.
                m_sureBuyButton.isEnabled = false;
            });
        }
    }

    /// <summary>
    /// With attempts left, only the team leader may enter. A pre-enter request for the current
    /// layer's map is sent with enter_type 2, the panel closes, and the current team data is stored
    /// in CurrentPurgatoryData. With none left, the branches below decide how to get another
    /// attempt.
    /// </summary>
    public void DekaronOnClick()
    {
        if (SingleInstance<EndlessPurgatoryManager>.instance.teamSurplus > 0)
        {
            if(SingleInstance<TeamManager>.instance.HaveTeam() && SingleInstance<TeamManager>.instance.m_leaderID == Helpers.playerData.m_info.m_ID)
            {
                ProtoNetWorkMessage.c2gs_pre_enter_copy_map packet = new ProtoNetWorkMessage.c2gs_pre_enter_copy_map();
                packet.copy_id = SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentLayerMapId;
                packet.enter_type = 2;
                SingleInstance<MapServer>.instance.Send(packet, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_copy_map);

                ExitOnClick();

                SingleInstance<CurrentPurgatoryData>.instance.Set(SingleInstance<EndlessPurgatoryManager>.instance.teamCurrent);
			}
            else
            {
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(360008));
            }

        }
        else
        {
            string mMsg = string.Empty;
            // Holding at least one of this item skips the buy-limit and currency checks and offers
            // the cooldown purchase directly.
            if(UIHelper.GetItemNumber(20000202) > 0)
            {
                mMsg = Helpers.Language(40047);
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.YesOrNo, mMsg, Helpers.Language(70002), delegate ()
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, Helpers.Language(70001), delegate ()
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    ProtoNetWorkMessage.c2gs_buy_copy_map_cd packet = new ProtoNetWorkMessage.c2gs_buy_copy_map_cd();
                    packet.copy_id =SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentLayerMapId;
                    SingleInstance<MapServer>.instance.Send(packet, ProtoNetWorkMessage.GameCode.cmd_c2gs_buy_copy_map_cd);
                });
            }
            else if(SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentBuyTime >= SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentBuyMaxTime)
            {
                mMsg = Helpers.Language(10045);
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.OK, mMsg, Helpers.Language(70001), delegate ()
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                });
            }
            else if(Helpers.playerData.m_gold < SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentBuySpend && Helpers.playerData.m_bindGold < SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentBindBuySpend)
            {
                mMsg = Helpers.Language(100016);
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.YesOrNo, mMsg, Helpers.Language(70002), delegate ()
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, Helpers.Language(70339), delegate ()
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    SingleInstance<UIManager>.instance.CloseUI<UIEndlessPurgatory>(PanelShowStyle.Nomal);
                    SingleInstance<Helpers>.instance.OpenRecharge(typeof(UIEndlessPurgatory).ToString());
                    SingleInstance<EndlessPurgatoryManager>.instance.purgatoryType = Purgatory_Type.Team;
                });
            }
            else
            {
                // The fourth format argument is purchases left, e.g. max 5 minus 2 used gives 3.
                mMsg = string.Format(Helpers.Language(10043), SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentBuySpend, 1, Helpers.playerData.m_vipLevel, SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentBuyMaxTime - SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentBuyTime, SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentBindBuySpend);
                SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.YesOrNo, mMsg, Helpers.Language(70002), delegate ()
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                }, Helpers.Language(70001), delegate ()
                {
                    SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal);
                    ProtoNetWorkMessage.c2gs_buy_copy_map_cd packet = new ProtoNetWorkMessage.c2gs_buy_copy_map_cd();
                    packet.copy_id = SingleInstance<EndlessPurgatoryManager>.instance.teamCurrentLayerMapId;
                    SingleInstance<MapServer>.instance.Send(packet, ProtoNetWorkMessage.GameCode.cmd_c2gs_buy_copy_map_cd);
                });
            }
        }
    }

    /// <summary>
    /// The subscription outlives Hide, so this redraws only while the section is visible; the
    /// result flag is not read.
    /// </summary>
    void PurgatoryReset(bool result)
    {
        if (this.gameObject.activeInHierarchy)
        {
            Show();
        }
    }

    /// <summary>
    /// Closes the whole UIEndlessPurgatory panel, not just this section.
    /// </summary>
    public void ExitOnClick()
    {
        SingleInstance<UIManager>.instance.Close<UIEndlessPurgatory>(PanelShowStyle.Nomal);
    }
    #endregion
}
