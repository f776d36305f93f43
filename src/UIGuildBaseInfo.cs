/*
 * Shows the guild's basic details in labels by copying fields from the GuildInfo singleton, and
 * sends the player walking to a guild NPC. Init runs each time the panel is enabled and whenever
 * Guild_Init_Info is raised. Awake subscribes to that event and OnDestroy unsubscribes, so the two
 * calls must stay paired. TaskBtnCallBack pauses auto-fight if it is on and finds the map of NPC
 * 100326. It loads that map's XML config and starts pathfinding only if portal data exists, then
 * closes the guild panel in every case.
 */
using System;
using UnityEngine;
using RoleAutoAction;
using ProtoNetWorkMessage;

public class UIGuildBaseInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel m_guildName;
    [SerializeField]
    private UILabel m_leaderName;
    [SerializeField]
    private UILabel m_camp;
    [SerializeField]
    private UILabel m_member;
    [SerializeField]
    private UILabel m_fight;
    [SerializeField]
    private UILabel m_ranking;
    [SerializeField]
    private UILabel m_ID;
    [SerializeField]
    private UILabel m_tips;

    private void Awake()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.AddEvent(UIEventEnum.Guild_Init_Info, Init);
    }
    private void Start()
    {
        // The language text stores line breaks as the literal two characters "/n", so they are
        // turned into real newlines here.
        m_tips.text = Helpers.Language(920310).Replace("/n", "\n");
    }
    private void OnDestroy()
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.RemoveEvent(UIEventEnum.Guild_Init_Info, Init);
    }
    private void OnEnable()
    {
        // Refreshes on every show, so a reopened panel reflects GuildInfo even if no event fired
        // while it was hidden.
        Init();
    }
    void Init()
    {
        m_guildName.text = SingleInstance.SingleInstance<GuildInfo>.instance.m_name;
        m_leaderName.text = SingleInstance.SingleInstance<GuildInfo>.instance.m_leaderName;
        // Only camps 1 and 2 have texts; any other value leaves m_camp showing whatever it held
        // before.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_camp == 2)
        {
            m_camp.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(500002);
        }
        else if (SingleInstance.SingleInstance<GuildInfo>.instance.m_camp == 1)
        {
            m_camp.text = SingleInstance.SingleInstance<LanguageManager>.instance.GetValueById(500001);
        }
        // For example, 12 members with a cap of 50 shows "12/50".
        m_member.text = string.Format("{0}/{1}",SingleInstance.SingleInstance<GuildInfo>.instance.m_count,SingleInstance.SingleInstance<GuildInfo>.instance.m_maxCount);
        m_fight.text = SingleInstance.SingleInstance<GuildInfo>.instance.m_fight.ToString();
        // A rank of 0 or below is shown as language text 950165 instead of a number.
        if (SingleInstance.SingleInstance<GuildInfo>.instance.m_rank <= 0)
        {
            m_ranking.text = SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(950165);
        }
        else
        {
            m_ranking.text = SingleInstance.SingleInstance<GuildInfo>.instance.m_rank.ToString();
        }
        m_ID.text = SingleInstance.SingleInstance<GuildInfo>.instance.m_leagueId.ToString();
    }

    //点击按钮自动寻路
    public void TaskBtnCallBack()
    {
        if (SingleInstance.SingleInstance<AutoRealize>.instance.AutoFightState == true)
        {
            SingleInstance.SingleInstance<AutoRealize>.instance.BeginAutoFight(false, 15);               //屏蔽战斗 15s
        }
        NpcDef data = SingleInstance.SingleInstance<NpcDefManager>.instance.GetDataByID(100326);
        int guildMap = data.m_map;       //行会NPC，骑士会长ID为100323；传送是NPC为行会传送员ID为100326；
        XmlConfigMap configMap = new XmlConfigMap();
        configMap.LoadFile("Xml/" + guildMap);
        // If the map has no portal data, nothing is started, but the guild panel is still closed
        // below.
        if (configMap.Get<PortalXmlConfig>().m_data != null)
        {
            // The use type and NPC id are set before BeginFindWay, so they are in place when
            // pathfinding starts.
            SingleInstance.SingleInstance<AutoRealize>.instance.m_useType = ShoesUse_Type.NPC;
            SingleInstance.SingleInstance<AutoRealize>.instance.m_useId = data.m_id;
            SingleInstance.SingleInstance<AutoRealize>.instance.BeginFindWay(new RoleAutoAction.AutoTarget(guildMap, configMap.Get<NpcXmlConfig>().Data[100326].position));
        }
        SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIGuild>(PanelShowStyle.Nomal);
    }
}
