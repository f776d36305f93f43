/*
 * Drives the bottom button bar, which slides in and out, and the red-dot markers on its buttons.
 * Awake subscribes the handlers to UIEventManager events, and OnDestroy removes the same set.
 * Start hides the bar and works out the first marker states. Each button plays a sound, checks the
 * feature unlock, then raises BottomBtns with a callback. BottomBtnsCallBack plays the
 * TweenPosition and, when it finishes, closes all UI and runs that callback to open the chosen
 * panel. UIRootInstrance.bIsBottomFlag is shared state that decides whether a hide request really
 * slides the bar away. Each reminder method sets a local marker and rebroadcasts the same flag per
 * type through BottomReminds.
 */
using UnityEngine;
using System;
using Scene;
using ProtoObject;
using ProtoNetWorkMessage;
using Task_Table;
using ProtoBuf;

public class BottomButton : MonoBehaviour {

    /// <summary>
    /// Slide tween for the bar: Play(true) runs it forward to show the bar and Play(false) runs it
    /// back to hide it. BottomBtnsCallBack gives it a new finish callback on every request.
    /// </summary>
    [SerializeField]
    TweenPosition m_tp;
    /// <summary>
    /// Collider that OpenBox turns on and that is turned off again after a panel-opening callback
    /// has run.
    /// </summary>
    [SerializeField]
    BoxCollider m_box;
    /// <summary>
    /// Forge button marker: lit when any of the strengthen, medal or star-up flags is set.
    /// </summary>
    [SerializeField]
    GameObject m_ForgeReminder;
    [SerializeField]
    GameObject m_wingReminder;
    [SerializeField]
    GameObject m_guildReminder;
    [SerializeField]
    GameObject m_campReminder;

    void Awake()
    {
        // The event types and handlers here must match one for one the RemoveEvent calls in
        // OnDestroy, so add or remove subscriptions in both places together.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool, Action>(UIEventEnum.BottomBtns, BottomBtnsCallBack);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.OpenBox, OpenBox);
        // Three events share ForgeReminder, because all three feed the single forge marker, which
        // is rebuilt from scratch each time.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.IntensifyReminder, ForgeReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.MedalReminder, ForgeReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.StartUpReminder, ForgeReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.WingReminder, WingReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.GuildReminder, GuildReminder);
    }

    void Start()
    {
        // The bar starts hidden; only a BottomBtns request with true makes it active again. The
        // rest of Start still runs after this call.
        gameObject.SetActive(false);
        ForgeReminder();
        WingReminder();
        // SetGuildRe sets the guild marker from TipsManager, but the check below then overwrites
        // it.
        SetGuildRe();

        // The guild marker is lit when guilds are unlocked, a camp is chosen (m_campID not 0) and
        // the player has no guild yet. In every other case it is cleared.
        if(!SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild && SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Guild_Fun)
            && SingleInstance.SingleInstance<CampManager>.instance.m_campID != 0)
        {
            m_guildReminder.SetActive(true);
        }
        else
        {
            m_guildReminder.SetActive(false);
        }
        //阵营设置
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Camp_Fun) && SingleInstance.SingleInstance<CampManager>.instance.m_campID == 0)
        {
            m_campReminder.SetActive(true);
        }
        else
        {
            m_campReminder.SetActive(false);
        }
    }

    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool, Action>(UIEventEnum.BottomBtns, BottomBtnsCallBack);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.OpenBox, OpenBox);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.IntensifyReminder, ForgeReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.MedalReminder, ForgeReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.StartUpReminder, ForgeReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.WingReminder, WingReminder);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.GuildReminder, GuildReminder);
    }

    #region 底部按钮点击回调

    public void OnCloseCallBackHandler()
    {
        AudioPlayHelper.PlaySFX(4001);
        // The flag must be cleared first: with it still true, the hide branch in
        // BottomBtnsCallBack would neither play the tween back nor restore the shielded UI.
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = false;
        // A null action means nothing is closed or opened when the tween finishes; the bar only
        // slides away.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, null);
    }

    public void MainPlayerBtnCallBack() //角色
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // Passing false asks the bar to hide, and the lambda opens the character panel only in the
        // tween's finish callback, after CloseAllUI has run.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, () =>
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIMainCharacter>(PanelShowStyle.CenterScaleBigNomal);
        });
    }

    public void SkillBtnCallBack()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Skill_Fun))
        {
            // The server is told about the skill panel only inside the finish callback, so the
            // message goes out only if the panel really opens.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, () =>
            {
                // The panel is opened on the active-skill page.
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISkill>(PanelShowStyle.CenterScaleBigNomal).SetType(SkillType.Actively);

                ProtoNetWorkMessage.c2gs_open_skill msg = new ProtoNetWorkMessage.c2gs_open_skill();
                SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_open_skill);
            });
        }
        else
        {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Skill_Fun);
        }
    }

    public void WingBtnCallBack()//翅膀
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // A locked feature shows which task unlocks it and returns before any bar request is
        // raised.
        if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Wing_Fun))
        {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Wing_Fun);
            return;
        }

        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, () =>
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIWing>(PanelShowStyle.CenterScaleBigNomal);
        });
    }

    public void GuildBtnCallBack()          //家族
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // The panel opens only when both conditions hold. The else-if branches below split the
        // failure cases, and a locked feature takes precedence over a missing camp.
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Guild_Fun)
            && SingleInstance.SingleInstance<CampManager>.instance.m_campID != 0)
        {
            // UIManager state is cleared here, before the hide request; of all the buttons, only
            // the guild path does this.
            SingleInstance.SingleInstance<UIManager>.instance.ClearState();
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, System.Action>(UIEventEnum.BottomBtns, false, () =>
            {
                // A player with a guild gets a fresh guild-info request. A player without one has
                // the marker cleared, which Start lights for exactly that case.
                if (SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild)
                {
                    SingleInstance.SingleInstance<GuildInfo>.instance.SendMsgToGetGuildInfo();
                }
                else
                {
                    m_guildReminder.SetActive(false);
                }
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal);
            });
        }
        else if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Guild_Fun))
        {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Guild_Fun);
            return;
        }
        else if (SingleInstance.SingleInstance<CampManager>.instance.m_campID == 0)
        {
            // Unlocked but with no camp chosen: the localized text with id 70180 is shown as a
            // message, and no panel opens.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(70180));
        }
    }

    public void CampBtnCallBack()           //阵营
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Camp_Fun))
        {
            if (SingleInstance.SingleInstance<CampManager>.instance.m_campID == 0)
            {
                // Unlike the other buttons, camp passes true, so the bar is shown (and the flag
                // set) instead of hidden, and the panel still opens when the tween finishes. With
                // no camp yet, the selection panel is opened; otherwise the camp panel.
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISeleteCamp>(PanelShowStyle.CenterScaleBigNomal);
                });
            }
            else
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
                {
                    SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UICamp>(PanelShowStyle.CenterScaleBigNomal);
                });
            }
            // Once the feature is unlocked, any click clears the camp marker, whichever panel
            // opens.
            m_campReminder.SetActive(false);
        }
        else
        {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Camp_Fun);
        }
    }

    public void OtherBtnCallBack()          //挂机
    {
        // This button only shows localized text id 950182 as a message; it opens no panel and
        // plays no sound.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950182));
    }

    #endregion

    #region 开启宝箱
    void OpenBox()
    {
        m_box.enabled = true;
        // Besides enabling the collider, this hides the Bottom object held by UIRootInstrance.
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.Bottom.gameObject.SetActive(false);
    }
    #endregion

    #region 底部按钮缓动回调

    /// <summary>
    /// With _is true: set the flag, activate the bar, call ShieldUIByBottomBtns(false) and
    /// SetExpJoin(false), then play forward. With _is false, the tween plays back and both calls
    /// get true, but only when the flag is already false. With the flag still true from an earlier
    /// show, a hide request does not replay the tween. The action still goes into the finish
    /// callback.
    /// </summary>
    void BottomBtnsCallBack(bool _is, Action action = null)
    {
        m_tp.enabled = true;
        if (_is)
        {
            SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag = true;
            gameObject.SetActive(true);
            SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldUIByBottomBtns(!_is);
            SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIMain>().SetExpJoin(!_is);
        }

        // SetOnFinished replaces the callback left by the previous request, so only the latest
        // action runs when the tween finishes.
        m_tp.SetOnFinished(() =>
        {
            if (action != null)
            {
                // All open UI is closed before the action runs, so the new panel opens alone.
                // Afterwards the box collider is turned off and the wing marker is recomputed.
                SingleInstance.SingleInstance<UIManager>.instance.CloseAllUI();
                action();
                m_box.enabled = false;
                WingReminder();
            }

            // The bar is deactivated only on a hide request, and only while no show request has
            // set the flag.
            if (!_is && !SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag)
            {
                gameObject.SetActive(false);
            }
        });

        if (_is)
        {
            m_tp.Play(_is);
        }
        else if (!SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.bIsBottomFlag)
        {
            m_tp.Play(_is);
            SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.ShieldUIByBottomBtns(!_is);
            SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIMain>().SetExpJoin(!_is);
        }
    }

    #endregion

    #region 底部 排版布局回调

    public void TaskBtnCallBack()           //任务
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, false, () =>
        {
            // The task panel opens with the plain Nomal style, not the centered scale style that
            // the other panels use.
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UITask>(PanelShowStyle.Nomal);
        });
    }

    public void SocialBtnCallBack()
    {

    }

    public void ForgeBtnCallBack()
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        // Forge is gated by Strong_Fun, the same unlock that ForgeReminder checks.
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Strong_Fun))
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, false, () =>
            {
                SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal);
            });
        }
        else
        {
            SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.Strong_Fun);
        }   
    }

    public void AuctionBtnCallBack()        //拍卖行
    {
        AudioPlayHelper.PlaySFX("SFX_OpenUI");
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, false, () =>
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIActionHouse>(PanelShowStyle.Nomal);
        });
    }
    #endregion

    #region 红点提示
    /// <summary>
    /// 设置熔铸相关红点
    /// </summary>
    void ForgeReminder()
    {
        // Once unlocked, the local marker is the OR of the three equipment flags. The gem-compound
        // flag is broadcast but does not light the local marker. While locked, all four types are
        // broadcast as false.
        if (SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Strong_Fun))
        {
            m_ForgeReminder.SetActive(Helpers.playerData.m_equips.HavCanIncreaseEquip || Helpers.playerData.m_equips.HavCanUpMedal || Helpers.playerData.m_equips.HavCanUpStart);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.EquipIntensify, Helpers.playerData.m_equips.HavCanIncreaseEquip);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.EquipLStart, Helpers.playerData.m_equips.HavCanUpStart);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Medal, Helpers.playerData.m_equips.HavCanUpMedal);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.GemCompound, SingleInstance.SingleInstance<TipsManager>.instance.HavCanGemCompound);
        }
        else
        {
            m_ForgeReminder.SetActive(false);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.EquipIntensify, false);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.EquipLStart, false);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Medal, false);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.GemCompound, false);
        }
    }

    /// <summary>
    /// isAct starts true and is cleared if any of these holds: no wing (m_wings is 0), no config
    /// row, a max-level wing (m_next_id is 0), too few cost items, too little bound coin, or a
    /// required level above the player's.
    /// </summary>
    void WingReminder()
    {
        bool isAct = true;
        if (SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_wings == 0)
        {
            isAct = false;
        }
        else
        {
            WingDef def = SingleInstance.SingleInstance<WingDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_wings);
            if (def != null)
            {
                if (def.m_next_id == 0)
                {
                    isAct = false;
                }
                else
                {
                    // Each ';' entry is "itemId,count". For example, "101,5;102,2" needs at least
                    // 5 of item 101 and 2 of item 102. The first shortfall stops the loop. Empty
                    // entries, such as one after a trailing ';', are skipped, and a non-numeric
                    // part makes int.Parse throw.
                    string[] param = def.m_cost_item.Split(';');
                    for (int i = 0; i < param.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(param[i]))
                        {
                            string[] err = param[i].Split(',');
                            int idNum = UIHelper.GetItemNumber(int.Parse(err[0]));
                            if (idNum < int.Parse(err[1]))
                            {
                                isAct = false;
                                break;
                            }
                        }
                    }

                    if (isAct)
                    {
                        // The coin check runs only when every item check passed, and it compares
                        // against bound coin only.
                        int needMon = def.m_cost_coin;
                        if (needMon > SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_bindCoin)
                        {
                            isAct = false;
                        }
                    }
                }

                // The level check sits outside the next-id branch, so it runs for max-level wings
                // too, where isAct is already false.
                if (def.m_use_level > Helpers.playerInfo.m_level)
                {
                    isAct = false;
                }

            }
            else
            {
                isAct = false;
            }
        }

        // The local marker and the broadcast Wing flag always get the same value.
        m_wingReminder.SetActive(isAct);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Wing, isAct);
    }

    void GuildReminder()
    {
        // The marker and the broadcast both read TipsManager.HavGuildRe, so they stay in step.
        m_guildReminder.SetActive(SingleInstance.SingleInstance<TipsManager>.instance.HavGuildRe);
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, BottomRemindType.Guild, SingleInstance.SingleInstance<TipsManager>.instance.HavGuildRe);
    }

    void SetGuildRe()
    {
        // The guild info, apply list (argument 0) and Shabake requests are sent only for players
        // in a guild. GuildReminder then runs at once from TipsManager's current state, which need
        // not yet reflect the replies to these requests.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild)
        {
            SingleInstance.SingleInstance<GuildInfo>.instance.SendMsgToGetGuildInfo();
            SingleInstance.SingleInstance<GuildInfo>.instance.SendMsgGetApplyInfo(0);
            SingleInstance.SingleInstance<GuildInfo>.instance.SendOpenShabakeMsg();
        }
        GuildReminder();
    }
    #endregion

}
