using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    /// <summary>
    /// The player's team as the server holds it (after create_team, join_team, an invitation accepted, a kick):
    /// members no longer listed leave, the listed ones are added, then the team is marked created and the team
    /// views are refreshed.
    /// </summary>
    public class Processergs2c_team_info : ProcesserBase<gs2c_team_info, Processergs2c_team_info>
    {
        public const int ID = 23007;
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            foreach (long id in SingleInstance<TeamManager>.instance.GetMemberList())
            {
                if (!m_ProtoObj.member_list.Exists(member => member.id == id))
                {
                    SingleInstance<TeamManager>.instance.RemoveMember(id);
                }
            }
            foreach (team_member_info member in m_ProtoObj.member_list)
            {
                SingleInstance<TeamManager>.instance.AddMember(member);
            }
            SingleInstance<TeamManager>.instance.CreateTeam(m_ProtoObj.team_id, m_ProtoObj.leader_id);
            SingleInstance<TeamManager>.instance.UpdateUI();
        }
    }
}
