/*
 * Shows one team slot as either a member's name, level, power and career or an empty slot. SetInfo
 * and Reset(long) store the leader id that an empty-slot click uses, and whether nearteam is
 * assigned changes what both click handlers do.
 */
using UnityEngine;
using SoyEngine.Proto51;

public class UITeamInfoNode : MonoBehaviour
{
    [SerializeField]
    private UILabel m_name;
    [SerializeField]
    private UISprite m_icon;
    [SerializeField]
    private UILabel m_career;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_fight;

    [SerializeField]
    private GameObject m_infoGo;
    [SerializeField]
    private GameObject m_nullGo;
    [SerializeField]
    private GameObject myteam;
    [SerializeField]
    private GameObject nearteam;
    /// <summary>
    /// The member shown, or null after either Reset.
    /// </summary>
    public TeamMemberInfo m_info;
    private long ID;
    void Start()
    {
        UIEventListener.Get(m_infoGo).onClick = SeleteInfo;
        UIEventListener.Get(m_nullGo).onClick = SeleteNull;
    }

    /// <summary>
    /// When the member is the local player, power is read from the global player data instead of
    /// the record. A career other than the three handled keeps the previous career text and icon.
    /// </summary>
    public void SetInfo(TeamMemberInfo info, long leaderID)
    {
        m_infoGo.SetActive(true);
        m_nullGo.SetActive(false);
       
        m_info = info;
        ID = leaderID;
        m_name.text = info.m_name;
        m_level.text = info.m_level.ToString();
        if (info.m_memberID == Helpers.playerInfo.m_ID)
        {
            m_fight.text = SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_fightIngcapacity.ToString();
        }        
        else
        {
            m_fight.text = info.m_fight.ToString();
        }
        switch ((CommonEnum.Career_Type)info.m_career)
        {
            case CommonEnum.Career_Type.Warrior:
                m_career.text = Helpers.Language(20011);
                m_icon.spriteName ="icon_zhanshitouxiang2";
                break;
            case CommonEnum.Career_Type.Taoist:
                m_career.text = Helpers.Language(20013);
                m_icon.spriteName = "icon_daoshitouxiang2";
                break;
            case CommonEnum.Career_Type.Master:
                m_career.text = Helpers.Language(20012);
                m_icon.spriteName = "icon_fashitouxiang2";
                break;
            default:
                break;
        }

    }

    public void Reset(long leaderID)
    {
        m_info = null;
        ID = leaderID;
        m_infoGo.SetActive(false);
        m_nullGo.SetActive(true);
    }

    /// <summary>
    /// Hides both slot states and leaves ID unchanged.
    /// </summary>
    public void Reset()
    {
        m_info = null;
        m_infoGo.SetActive(false);
        m_nullGo.SetActive(false);
    }

    /// <summary>
    /// The bool is true when nearteam is unassigned.
    /// </summary>
    void SeleteInfo(GameObject go)
    {
        SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<UITeamInfoNode, bool>(UIEventEnum.Team_InfoSelete, this, nearteam == null);
    }
    /// <summary>
    /// With nearteam set, a click on the empty slot asks to join the team led by ID; otherwise it
    /// raises Team_Show with 2.
    /// </summary>
    void SeleteNull(GameObject go)
    {
        if (nearteam != null)
        {
            ProtoNetWorkMessage.c2gs_join_team team = new ProtoNetWorkMessage.c2gs_join_team();
            team.leader_id = ID;
            SingleInstance.SingleInstance<MapServer>.instance.Send(team, ProtoNetWorkMessage.GameCode.cmd_c2gs_join_team);
        }
        else
        {
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.Team_Show, 2);
        }
    }
}
