/*
 * Shows one player row with name, league, power, level and career, and sends a team invite for
 * that player from its button.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using SoyEngine.Proto51;

public class UITeamPlayerNode : MonoBehaviour {

    [SerializeField]
	private UILabel m_name;
    [SerializeField]
    private UILabel m_career;
    [SerializeField]
    private UILabel m_level;
    [SerializeField]
    private UILabel m_fight;
    [SerializeField]
    private UILabel m_league;
    [SerializeField]
    private UIButton m_button;
    private TeamMemberInfo m_data;

	void Start()
    {
	}

    /// <summary>
    /// A career other than the three handled keeps the previous text, which matters when a row is
    /// reused for another player. The button is re-enabled on each call.
    /// </summary>
    public void SetInfo(TeamMemberInfo data)
    {
        m_data = data;
        m_name.text = data.m_name;
        m_league.text = data.m_leagueName;
        m_fight.text = data.m_fight.ToString();
        m_level.text = data.m_level.ToString();
        m_button.isEnabled = true;
        switch ((CommonEnum.Career_Type)data.m_career)
        {
            case CommonEnum.Career_Type.Warrior:
                m_career.text = Helpers.Language(20011);
                break;
            case CommonEnum.Career_Type.Taoist:
                m_career.text = Helpers.Language(20013);
                break;
            case CommonEnum.Career_Type.Master:
                m_career.text = Helpers.Language(20012);
                break;
            default:
                break;
        }
    }
	
	
    /// <summary>
    /// Invites by the member id from the last SetInfo, so calling it first throws on a null m_data;
    /// the button stays enabled after sending.
    /// </summary>
    public void InvitationCallBack()
    {
        ProtoNetWorkMessage.c2gs_invite_team invite = new ProtoNetWorkMessage.c2gs_invite_team();
        invite.invitee_id = m_data.m_memberID;
        SingleInstance.SingleInstance<MapServer>.instance.Send(invite, ProtoNetWorkMessage.GameCode.cmd_c2gs_invite_team);
    }

}
