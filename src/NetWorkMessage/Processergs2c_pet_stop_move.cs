/*
 * Stops a server-driven character at the position given in the message, without logging the
 * message.
 */
using UnityEngine;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_pet_stop_move : ProcesserBase<ProtoNetWorkMessage.gs2c_pet_stop_move, Processergs2c_pet_stop_move>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_pet_stop_move;

        public Processergs2c_pet_stop_move() { }


        public override void process()
        {
            // The as-cast gives null for a missing id or for a character that is not a
            // MessageCharacterController, and both cases are skipped.
            MessageCharacterController messageControl = CharacterManager.instance.GetCharacter(m_ProtoObj.id) as MessageCharacterController;
            Vector3 endPos = Vector3SCChange.S2C(m_ProtoObj.pos_x, m_ProtoObj.pos_y, m_ProtoObj.pos_z);
            if (messageControl != null)
            {
                // The stop point is passed as both positions.
                messageControl.Stop(endPos, endPos, 0L, 0L);
            }
        }
    }
}
