/*
 * Snaps a monster to a server-sent position instead of moving it there. The converted position is
 * written into both the controller's m_info.m_pos and its transform, and the result is logged.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_monster_sync_pos : ProcesserBase<gs2c_monster_sync_pos, Processergs2c_monster_sync_pos>
    {
        public const int ID = 0x36c7;

        public Processergs2c_monster_sync_pos()
        {
        }
        public override void process()
        {
            MessageCharacterController networkCharacterController = SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(m_ProtoObj.id) as MessageCharacterController;

            Vector3 playerPos = Vector3SCChange.S2C(m_ProtoObj.pos_x, m_ProtoObj.pos_y, m_ProtoObj.pos_z);

            if (networkCharacterController == null)
            {
                return;
            }

            // m_agent is disabled while the position is overwritten and re-enabled afterwards, so
            // the stored info and the transform are both set while the agent is inactive.
            networkCharacterController.m_agent.enabled = false;

            networkCharacterController.m_info.m_pos = playerPos;
            networkCharacterController.transform.position = playerPos;

            networkCharacterController.m_agent.enabled = true;

            DebugHelper.LogError(DebugTypeEnum.MsgLog, "收到BOSS同步消息 v == " + playerPos, true);
        }
    }
}
