/*
 * Shows a timed daily activity with a live countdown, a level requirement and a join button. Init
 * binds the data and sets the labels, level text and button sprite. ActivityStateRefresh swaps the
 * not-open label and the countdown, and Open and Close re-run it so visibility follows the current
 * state. Update rewrites the countdown every frame while the activity is open. ButtonOnClick
 * dispatches by activity type, and the Feast and MonsterSiege handlers send a pre-enter request to
 * the map server when entry is still allowed.
 */
using SingleInstance;
using UnityEngine;

public class DailyUsualActivityPanel : ActivityPanelBase
{
    [SerializeField]
    private UILabel m_noOpent;

    [SerializeField]
    private UILabel m_countdownTitle;

    [SerializeField]
    private UILabel m_countdownContent;

    [SerializeField]
    private UILabel m_details;

    [SerializeField]
    private UILabel m_gotoText;

    [SerializeField]
    private UILabel m_level;

    [SerializeField]
    private UIButton m_button;

    [SerializeField]
    private SpriteArray m_spriteArray;

    private DailyUsualActivityDataBase m_data;

    public override int activityId
    {
        get
        {
            // Zero when no data of this panel's type is bound.
            return m_data != null ? m_data.id : 0;
        }
    }

    private string countdown
    {
        get
        {
            // Remaining seconds are clamped at zero, then split into hours, minutes and seconds
            // with no day part, so hours can exceed 23: 3725 gives 1, 2, 5 and 90000 gives 25, 0,
            // 0.
            long num = m_data.endTime - Helpers.serverTime;
            num = num <= 0 ? 0 : num;
            long num2 = num / 3600;
            num %= 3600;
            long num3 = num / 60;
            long num4 = num % 60;
            return string.Format(Helpers.Language(730006), num2, num3, num4);
        }
    }

    protected override void Start()
    {
        base.Start();
        m_noOpent.text = Helpers.Language(900201);
        m_countdownTitle.text = Helpers.Language(730004);
        // Places the countdown value directly to the right of its title by offsetting the title's
        // position by its width.
        m_countdownContent.transform.localPosition = m_countdownTitle.transform.localPosition + Vector3.right * m_countdownTitle.width;
        m_gotoText.text = Helpers.Language(400028);
    }

    public override void Init(ActivityDataBase data)
    {
        base.Init(data);
        m_data = (data as DailyUsualActivityDataBase);
        if (m_data != null)
        {
            ActivityStateRefresh();
            m_activityTimeContent.text = m_data.activityTime;
            m_activityExplainContent.text = m_data.content;
            m_details.text = m_data.details;
            // A required level of 1 or less shows no level text.
            if (m_data.level > 1)
            {
                m_level.text = string.Format(Helpers.Language(30085), m_data.level);
            }
            else
            {
                m_level.text = string.Empty;
            }
            // Green when the player's level meets the requirement and red otherwise. The button
            // stays clickable either way, and ButtonOnClick does the level check for Feast.
            m_button.normalSprite = ((Helpers.level >= m_data.level) ? m_spriteArray[UIDailyActivitySprite.ButtonGreen] : m_spriteArray[UIDailyActivitySprite.ButtonRed]);
        }
    }

    private void Update()
    {
        // Only the Open state updates the text; in any other state the label keeps its last value.
        if (m_data != null && m_data.state == ActivityState_Type.Open)
        {
            m_countdownContent.text = countdown;
        }
    }

    private void ActivityStateRefresh()
    {
        if (m_data != null)
        {
            // States other than Open and Close leave visibility as it was.
            switch (m_data.state)
            {
                case ActivityState_Type.Open:
                    m_noOpent.gameObject.SetActive(false);
                    m_countdownTitle.gameObject.SetActive(true);
                    m_countdownContent.gameObject.SetActive(true);
                    break;
                case ActivityState_Type.Close:
                    m_noOpent.gameObject.SetActive(true);
                    m_countdownTitle.gameObject.SetActive(false);
                    m_countdownContent.gameObject.SetActive(false);
                    break;
            }
        }
    }

    public override void Open()
    {
        base.Open();
        ActivityStateRefresh();
    }

    public override void Close()
    {
        base.Close();
        ActivityStateRefresh();
    }

    public void ButtonOnClick()
    {
        // Types other than Feast, Fam and MonsterSiege do nothing.
        switch (m_data.type)
        {
            case Activity_Type.Feast:
                if (Helpers.level < m_data.level)
                {
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(30116), m_data.level));
                }
                else
                {
                    FeastButtonOnClick();
                }
                break;
            case Activity_Type.Fam:
                FamButtonOnClick();
                break;
            case Activity_Type.MonsterSiege:
                MonsterSiegeButtonOnClick();
                break;
        }
    }

    private void FeastButtonOnClick()
    {
        if (m_data.state == ActivityState_Type.Open)
        {
            long num = m_data.endTime - Helpers.serverTime;
            // Entry is refused once 180 seconds or fewer remain, with a different message from the
            // one shown for a closed activity.
            if (num > 180)
            {
                ProtoNetWorkMessage.c2gs_pre_enter_map_activity c2gs_pre_enter_map_activity = new ProtoNetWorkMessage.c2gs_pre_enter_map_activity();
                c2gs_pre_enter_map_activity.activity_id = m_data.id;
                SingleInstance<MapServer>.instance.Send(c2gs_pre_enter_map_activity, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_map_activity);
                // Auto-fight starts right after the request is sent, without waiting for a server
                // reply.
                SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(false, 15f);
            }
            else
            {
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(901069));
            }
        }
        else
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(900203));
        }
    }

    private void FamButtonOnClick()
    {
    }

    private void MonsterSiegeButtonOnClick()
    {
        if (m_data.state == ActivityState_Type.Open)
        {
            int mapID = SingleInstance<GameGlobalData>.instance.mapData.m_mapID;
            // Unlike Feast, siege entry first checks that the player is not already on the
            // activity's map, and it has no level check.
            if (mapID != m_data.mapId)
            {
                long num = m_data.endTime - Helpers.serverTime;
                if (num > 180)
                {
                    ProtoNetWorkMessage.c2gs_pre_enter_map_activity c2gs_pre_enter_map_activity = new ProtoNetWorkMessage.c2gs_pre_enter_map_activity();
                    c2gs_pre_enter_map_activity.activity_id = m_data.id;
                    SingleInstance<MapServer>.instance.Send(c2gs_pre_enter_map_activity, ProtoNetWorkMessage.GameCode.cmd_c2gs_pre_enter_map_activity);
                    SingleInstance<RoleAutoAction.AutoRealize>.instance.BeginAutoFight(false, 15f);
                }
                else
                {
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(901069));
                }
            }
            else
            {
                SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(900243));
            }
        }
        else
        {
            SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, Helpers.Language(900242));
        }
    }
}
