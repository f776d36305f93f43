/*
 * Moves a character to a server-sent position. Both the start and end points are converted to
 * client coordinates with Vector3SCChange.S2C.
 */
using UnityEngine;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_pet_move_info : ProcesserBase<ProtoNetWorkMessage.gs2c_pet_move_info, Processergs2c_pet_move_info>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_pet_move_info;

        public Processergs2c_pet_move_info() { }


        public override void process()
        {
            // Logs through LogWarning, where the other handlers use Log.
            UnityCommon.DebugTools.DebugHelper.LogWarning(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            CharacterBase control = CharacterManager.instance.GetCharacter(m_ProtoObj.id);
            if (control != null)
            {
                // Only MessageCharacterController instances can be moved here. Any other
                // CharacterBase found under this id is left alone.
                MessageCharacterController messageControl = control as MessageCharacterController;
                Vector3 startPos = Vector3SCChange.S2C(m_ProtoObj.pos_x, m_ProtoObj.pos_y, m_ProtoObj.pos_z);
                Vector3 endPos = Vector3SCChange.S2C(m_ProtoObj.pos_infos.x, m_ProtoObj.pos_infos.y, m_ProtoObj.pos_infos.z);
                if (messageControl != null)
                {
                    // Both long arguments are passed as 0L; the message carries no values for
                    // them.
                    messageControl.Move(startPos, endPos, 0L, 0L);
                }
            }
        }
    }
}
