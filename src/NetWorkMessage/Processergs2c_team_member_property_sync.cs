/*
 * Applies one team member's property change, identified by player_id, through
 * TeamManager.ChangeInfo with the type, value and buff_info fields. It then calls UpdateUI so the
 * team display shows the change.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_team_member_property_sync : ProcesserBase<gs2c_team_member_property_sync, Processergs2c_team_member_property_sync>
    {
        public const int ID = 23017;
        public Processergs2c_team_member_property_sync()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<TeamManager>.instance.ChangeInfo(m_ProtoObj.player_id,m_ProtoObj.type, m_ProtoObj.value, m_ProtoObj.buff_info);
               SingleInstance<TeamManager>.instance.UpdateUI();
        }
    }
}
