/*
 * Drives the bottom-bar reminder markers and the bottom buttons that open feature panels. Awake
 * subscribes RefRemind and RemindsActive to two UIEventManager events, and OnDestroy removes the
 * same two handlers. Start anchors the bar to the bottom of the UI root, gives the markers a
 * pulsing scale tween, runs a full reminder refresh and, for guild members whose role is 1 or 2,
 * asks GuildInfo for apply info. Each public callback raises the BottomBtns event, carrying an
 * action that opens its panel.
 */
using System;
using UnityEngine;

public class ButtomTips : MonoBehaviour 
{
    //0 装备强化 1 装备升星 2 宝石合成 3 勋章打造 4 翅膀升级 5 邮件 6 技能 7 工会 8 组队
    [SerializeField] GameObject[] m_bottomReminds;
    [SerializeField] UIGrid m_grid;
    [SerializeField]UIGrid m_go;
    void Awake()
    {
        // RefRemind's default arguments let the same method serve both as this single-marker event
        // handler and as the full refresh that Start calls.
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, RefRemind);
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent<bool>(UIEventEnum.BottomRemindsActive, RemindsActive);

    }
    void Start()
    {
        SingleInstance.MonoSingleInstanceDontDestroy<UIRootInstrance>.instance.JoinPanel(this.gameObject, UIAnchorEnum.Bottom);
        RemindGosTween();
        RefRemind();

        if(SingleInstance.SingleInstance<GuildInfo>.instance.m_haveGuild)
        {
            if(SingleInstance.SingleInstance<GuildInfo>.instance.m_role == 1 ||SingleInstance.SingleInstance<GuildInfo>.instance.m_role ==2 )
            {
                SingleInstance.SingleInstance<GuildInfo>.instance.SendMsgGetApplyInfo(0);
            }
        }
    }
    /// <summary>
    /// Removes the same two handlers that Awake added, so the event manager no longer calls into
    /// this destroyed object.
    /// </summary>
    void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<BottomRemindType, bool>(UIEventEnum.BottomReminds, RefRemind);
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent<bool>(UIEventEnum.BottomRemindsActive, RemindsActive);
    }

    /// <summary>
    /// Shows or hides the whole bar, children included, when the BottomRemindsActive event fires.
    /// </summary>
    void RemindsActive(bool bActive)
    {
        this.gameObject.SetActive(bActive);
    }
    void RemindGosTween()
    {
        // Every marker except the one named SocelRe gets a TweenScale that ping-pongs between full
        // size and 0.7 over one second, so visible markers pulse.
        foreach (var item in  m_bottomReminds)
        {
            if(item.name != "SocelRe")
            {
                item.AddComponent<TweenScale>();
                var helper =item.GetComponent<TweenScale>();
                helper.style = UITweener.Style.PingPong;
                helper.from = Vector3.one;
                helper.to = new Vector3(0.7f, 0.7f, 0.7f);
                helper.duration = 1.0f;
                helper.enabled = true;
            }
        }
    }
    void RefRemind(BottomRemindType type = BottomRemindType.None, bool b = false)
    {
        // A type whose int value is 0 or above sets just that marker to b. A negative value
        // rebuilds every marker from the managers' current state.
        if((int)type > -1)
        {
            m_bottomReminds[(int)type].SetActive(b);
        }
        else
        {
            // Markers 0 to 3 depend on the Strong_Fun unlock. While it is locked they stay hidden
            // whatever the equipment state.
            if(SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.Strong_Fun))
            {
                m_bottomReminds[0].SetActive(Helpers.playerData.m_equips.HavCanIncreaseEquip);
                m_bottomReminds[2].SetActive(SingleInstance.SingleInstance<TipsManager>.instance.HavCanGemCompound);
                m_bottomReminds[3].SetActive(Helpers.playerData.m_equips.HavCanUpMedal);
                m_bottomReminds[1].SetActive(Helpers.playerData.m_equips.HavCanUpStart);
            }
            else
            {
                m_bottomReminds[0].SetActive(false);
                m_bottomReminds[2].SetActive(false);
                m_bottomReminds[3].SetActive(false);
                m_bottomReminds[1].SetActive(false);
            }


            m_bottomReminds[4].SetActive(SingleInstance.SingleInstance<TipsManager>.instance.HavCanUPWing);  
            m_bottomReminds[5].SetActive(SingleInstance.SingleInstance<MailManager>.instance.isExistNewMail);       
            m_bottomReminds[6].SetActive(SingleInstance.SingleInstance<TipsManager>.instance.HavCanSkillUp);     
            m_bottomReminds[7].SetActive(SingleInstance.SingleInstance<TipsManager>.instance.HavGuildRe);    
            // No manager flag is read for the team marker, so a full refresh sets it to b. That is
            // false when the method is called with its defaults, as Start does.
            m_bottomReminds[8].SetActive(b);
        }

        // Setting repositionNow makes each NGUI grid re-lay its children on its next update,
        // closing the gaps left by markers that were just hidden.
        m_grid.repositionNow = true;
        m_go.repositionNow = true;
    }
    public void  EquipIntensifyCallBack()
    {
        // The panel is opened inside the action passed with BottomBtns, so it opens when a
        // listener of that event invokes the action. The forge callbacks differ only in the value
        // given to ShowThisPanel.
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
         {
             SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal).ShowThisPanel(1);
         });
    }
    public void GemCompoundCallBack()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal).ShowThisPanel(4);
        });
    }
    public void MedalCallBack()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal).ShowThisPanel(5);
        });
    }
    public void  EquipStartCallBack()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIForge>(PanelShowStyle.CenterScaleBigNomal).ShowThisPanel(7);
        });
    }
    public void WingCallBack()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIWing>(PanelShowStyle.CenterScaleBigNomal);
        });

    }
    public void MailCallBack()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
         {
             SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISocial>(PanelShowStyle.CenterScaleBigNomal);
         });
     }
    public void SkillCallBack()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
        {
            // Copied into the static UISkill field before OpenUI, so the panel has the row index
            // when it opens. The open-skill message goes to MapServer after the panel is
            // requested.
            UISkill.m_rowIndex =  SingleInstance.SingleInstance<TipsManager>.instance.m_rowIndex ;
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UISkill>(PanelShowStyle.CenterScaleBigNomal).SetType(SkillType.Actively);
            ProtoNetWorkMessage.c2gs_open_skill msg = new ProtoNetWorkMessage.c2gs_open_skill();
            SingleInstance.SingleInstance<MapServer>.instance.Send(msg, ProtoNetWorkMessage.GameCode.cmd_c2gs_open_skill);
        });
    }
    public void GuildCallBack()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UIGuild>(PanelShowStyle.CenterScaleBigNomal);
        });
    }
    public void TeamCallBack()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<bool, Action>(UIEventEnum.BottomBtns, true, () =>
        {
            SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UITeam>(PanelShowStyle.CenterScaleBigNomal).OpenPanel(TabType.TeamRequest);
        });
    }
}
