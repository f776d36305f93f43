/*
 * Detail panel for the KungFu, ExorciseDemons, BraveTrials, FamTreasure and Dreamland daily
 * activities. Init copies text, level requirement, open or not-open state and reward props from
 * the activity data into labels and a prop grid. It also colours the go button red or green by
 * whether the player may enter, and Update then refreshes a countdown to the end time every frame
 * while the activity is open. The go button repeats the same checks, sends an enter request to
 * MapServer and closes the daily window unless the activity is closed. Open and Close re-run Init
 * so state changes show at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyNormalActivityPanel : ActivityPanelBase
{
    [SerializeField]
    GameObject m_countdownObj;
    [SerializeField]
    UILabel m_noOpent;                          // 未开启
    [SerializeField]
    UILabel m_countdownTitle;                   // 倒计时 标题
    [SerializeField]
    UILabel m_countdownContent;                 // 倒计时 内容
    [SerializeField]
    UILabel m_details;                          // 副本详情
    [SerializeField]
    UILabel m_rule;                             // 活动规则
    [SerializeField]
    UILabel m_level;                            // 等级
    [SerializeField]
    UIButton m_button;                          // 按钮
    [SerializeField]
    UILabel m_gotoText;                         // 按钮文字
    [SerializeField]
    UIGrid m_grid;                              // 物品表格
    [SerializeField]
    SpriteArray m_spriteArray;                  // 精灵数组
    [SerializeField]
    List<Prop> m_prop;

    /// <summary>
    /// Set by Init; null until the list first selects this panel, or when given data of another
    /// type.
    /// </summary>
    DailyActivityDataBase m_data;
    /// <summary>
    /// Lets DailyActivity route open and close events by activity id; 0 while no data is held.
    /// </summary>
    public override int activityId { get { return m_data == null ? 0 : m_data.id; } }

    /// <summary>
    /// 倒计时
    /// </summary>
    private string countdown
    {
        get
        {
            // Seconds left, clamped to 0 once the end time has passed. Example: 3725 seconds gives
            // 3725 / 3600 = 1 hour with 125 left over, so 2 minutes and 5 seconds.
            long second = m_data.endTime - Helpers.serverTime;
            second = second <= 0 ? 0 : second;

            long hour = second / 3600;
            second = second % 3600;
            long minute = second / 60;
            long sec = second % 60;
            return string.Format(Helpers.Language(730006), hour, minute, sec);
        }
    }

    protected override void Start()
    {
        base.Start();
        m_rule.text = Helpers.Language(900225);     // 活动规则参考聊天栏
        m_noOpent.text = Helpers.Language(900201);  // 未开启
        m_countdownTitle.text = Helpers.Language(730004);
        // Places the countdown value directly after the title by shifting it right by the title's
        // width, measured after the title text is set on the line above.
        m_countdownContent.transform.localPosition = m_countdownTitle.transform.localPosition + Vector3.right * m_countdownTitle.width;
        m_gotoText.text = Helpers.Language(30087);  // 前往
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="data"></param>
    public override void Init(ActivityDataBase data)
    {
        // The base call activates the panel before any label is filled.
        base.Init(data);

        m_data = data as DailyActivityDataBase;
        if (m_data != null)
        {
            m_activityTimeContent.text = m_data.activityTime;
            m_activityExplainContent.text = m_data.content;
            m_details.text = m_data.details;

            m_level.text = string.Format(Helpers.Language(30085), m_data.level);

            // The whole countdown block follows the data flag; inside it the state switch picks
            // between the not-open label and the countdown labels, and states other than Open and
            // Close leave them as they were.
            m_countdownObj.SetActive(m_data.isHaveCountdown);
            switch (m_data.state)
            {
                case ActivityState_Type.Open:
                    m_noOpent.gameObject.SetActive(false);
                    m_countdownTitle.gameObject.SetActive(true);
                    m_countdownContent.gameObject.SetActive(true);
                    break;
                case ActivityState_Type.Close:         // 显示未开启 关闭倒计时
                    m_noOpent.gameObject.SetActive(true);
                    m_countdownTitle.gameObject.SetActive(false);
                    m_countdownContent.gameObject.SetActive(false);
                    break;
            }

            switch (m_data.type)
            {
                case Activity_Type.Dreamland:
                    m_level.gameObject.SetActive(false);
                    // Dreamland has no level label; its button is red while the DreamLand function
                    // is still locked and green once it is unlocked.
                    m_button.normalSprite = !SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.DreamLand_Fun) ? m_spriteArray[UIDailyActivitySprite.ButtonRed] : m_spriteArray[UIDailyActivitySprite.ButtonGreen];
                    break;
                case Activity_Type.KungFu:
                    m_level.gameObject.SetActive(true);
                    // The level-gated types show the requirement and a red button while the
                    // player's level is below m_data.level, green otherwise; other types keep
                    // whatever sprite was set before.
                    m_button.normalSprite = Helpers.level < m_data.level ? m_spriteArray[UIDailyActivitySprite.ButtonRed] : m_spriteArray[UIDailyActivitySprite.ButtonGreen];
                    break;
                // 斩妖除魔
                case Activity_Type.ExorciseDemons:
                    m_level.gameObject.SetActive(true);
                    m_button.normalSprite = Helpers.level < m_data.level ? m_spriteArray[UIDailyActivitySprite.ButtonRed] : m_spriteArray[UIDailyActivitySprite.ButtonGreen];
                    break;
                // 英雄试炼
                case Activity_Type.BraveTrials:
                    m_level.gameObject.SetActive(true);
                    m_button.normalSprite = Helpers.level < m_data.level ? m_spriteArray[UIDailyActivitySprite.ButtonRed] : m_spriteArray[UIDailyActivitySprite.ButtonGreen];
                    break;
                // 门派宝藏
                case Activity_Type.FamTreasure:
                    m_level.gameObject.SetActive(true);
                    m_button.normalSprite = Helpers.level < m_data.level ? m_spriteArray[UIDailyActivitySprite.ButtonRed] : m_spriteArray[UIDailyActivitySprite.ButtonGreen];
                    break;
                default:
                    break;
            }

            // Slots beyond the data's prop count are reset, so rewards from an activity shown
            // earlier do not linger.
            Helpers.Constitute<Prop>(ref m_prop, m_data.props.Count, true);
            for (int i = 0; i < m_prop.Count; i++)
            {
                if (i < m_data.props.Count)
                {
                    m_prop[i].Set(m_data.props[i]);
                }
                else
                {
                    m_prop[i].Reset();
                }
            }

            // Asks the grid to lay out the prop slots again after they change.
            m_grid.repositionNow = true;
        }
    }

    private void Update()
    {
        // The countdown text is rebuilt every frame while open, since serverTime moves on; nothing
        // is updated while closed, when the countdown labels are hidden.
        if (m_data != null && m_data.state == ActivityState_Type.Open)
        {
            m_countdownContent.text = countdown;
        }
    }

    public override void Open()
    {
        base.Open();
        // Re-running Init with the same data refreshes the state-dependent labels after
        // DailyActivity forwards an open event; Close does the same.
        Init(m_data);
    }

    public override void Close()
    {
        base.Close();
        Init(m_data);
    }

    public void ButtonOnClick()
    {
        // Each gated type first checks its entry requirement and returns early with a message,
        // leaving the window open; types not listed here go straight to closing the window.
        switch (m_data.type)
        {
            case Activity_Type.Dreamland:
                if (!SingleInstance.SingleInstance<UnlockFunctionManager>.instance.IsUnlockByFunctionType(CommonEnum.Function_Type.DreamLand_Fun))
                {
                    SingleInstance.SingleInstance<UnlockFunctionManager>.instance.ShowUnlockTaskName(CommonEnum.Function_Type.DreamLand_Fun);
                    return;
                }
                Dreamland();
                break;
            case Activity_Type.KungFu:
                if (Helpers.level < m_data.level)
                {
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(30116), m_data.level));
                    return;
                }
                KungFu();
                // After KungFu has run, a closed activity returns so its message stays in the open
                // window; an open activity falls through to closing the window, even when KungFu
                // only showed the too-late message.
                if (m_data.state == ActivityState_Type.Close)  // 未开启时 return
                {
                    return;
                }
                break;
            // 斩妖除魔
            case Activity_Type.ExorciseDemons:
                if (Helpers.level < m_data.level)
                {
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(30116), m_data.level));
                    return;
                }
                ExorciseDemons();
                if (m_data.state == ActivityState_Type.Close)  // 未开启时 return
                {
                    return;
                }
                break;
            // 英雄试炼
            case Activity_Type.BraveTrials:
                if (Helpers.level < m_data.level)
                {
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(30116), m_data.level));
                    return;
                }
                BraveTrials();
                if (m_data.state == ActivityState_Type.Close)  // 未开启时 return
                {
                    return;
                }
                break;
            // 门派宝藏
            case Activity_Type.FamTreasure:
                if (Helpers.level < m_data.level)
                {
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(30116), m_data.level));
                    return;
                }
                FamTreasure();
                if (m_data.state == ActivityState_Type.Close)  // 未开启时 return
                {
                    return;
                }
                break;
        }

        // Reached after a Dreamland request, after an entry attempt on an open gated activity, or
        // for any other activity type.
        SingleInstance.SingleInstance<UIManager>.instance.Close<UIDailyActivity>(PanelShowStyle.Nomal);
    }

    private void Dreamland()
    {
        ProtoNetWorkMessage.c2gs_pre_enter_copy_map request = new ProtoNetWorkMessage.c2gs_pre_enter_copy_map();
        request.copy_id = m_data.mapId;
        // The copy map comes from the activity's mapId; enter_type is fixed at 5.
        request.enter_type = 5;
        SingleInstance.SingleInstance<MapServer>.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_copy_map);
    }

    private void KungFu()
    {
        if (m_data.state == ActivityState_Type.Open)
        {
            // Entry needs more than 180 seconds left: with 200 seconds remaining the request is
            // sent and auto fight begins, with 180 or less only a message is shown.
            long countTime = m_data.endTime - Helpers.serverTime;
            if (countTime > 180)
            {
                ProtoNetWorkMessage.c2gs_pre_enter_map_activity request = new ProtoNetWorkMessage.c2gs_pre_enter_map_activity();
                request.activity_id = m_data.id;
                SingleInstance.SingleInstance<MapServer>.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_map_activity);
                // Auto fight starts right after the enter request is sent, without waiting for a
                // reply.
                SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(false, 15f);        // 自动战斗
            }
            else
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(901069));
            }
        }
        else
        {
            // KungFu uses its own not-open message, while the other three types share another.
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(30115));
        }
    }

    private void ExorciseDemons()
    {
        if (m_data.state == ActivityState_Type.Open)
        {
            // Same 180-second cutoff and request as KungFu, keyed by this activity's id.
            long countTime = m_data.endTime - Helpers.serverTime;
            if (countTime > 180)
            {
                ProtoNetWorkMessage.c2gs_pre_enter_map_activity request = new ProtoNetWorkMessage.c2gs_pre_enter_map_activity();
                request.activity_id = m_data.id;
                SingleInstance.SingleInstance<MapServer>.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_map_activity);
                SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(false, 15f);        // 自动战斗
            }
            else
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(901069));
            }
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70352));
        }
    }

    private void BraveTrials()
    {
        if (m_data.state == ActivityState_Type.Open)
        {
            // Same flow as ExorciseDemons, differing only in the type that reaches it.
            long countTime = m_data.endTime - Helpers.serverTime;
            if (countTime > 180)
            {
                ProtoNetWorkMessage.c2gs_pre_enter_map_activity request = new ProtoNetWorkMessage.c2gs_pre_enter_map_activity();
                request.activity_id = m_data.id;
                SingleInstance.SingleInstance<MapServer>.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_map_activity);
                SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(false, 15f);        // 自动战斗
            }
            else
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(901069));
            }
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70352));
        }
    }

    private void FamTreasure()
    {
        if (m_data.state == ActivityState_Type.Open)
        {
            // Same cutoff and request again, reached only for FamTreasure.
            long countTime = m_data.endTime - Helpers.serverTime;
            if (countTime > 180)
            {
                ProtoNetWorkMessage.c2gs_pre_enter_map_activity request = new ProtoNetWorkMessage.c2gs_pre_enter_map_activity();
                request.activity_id = m_data.id;
                SingleInstance.SingleInstance<MapServer>.instance.Send(request, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_map_activity);
                SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(false, 15f);        // 自动战斗
            }
            else
            {
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(901069));
            }
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(70352));
        }
    }
}
