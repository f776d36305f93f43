/*
 * Stops a remote character at a server-given position. The handler ignores the message on
 * FightLand maps and for characters that are not a MessageCharacterController.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;
using CommonEnum;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class ProcessergS2c_player_stop_move : ProcesserBase<gs2c_player_stop_move, ProcessergS2c_player_stop_move>
    {
        public new const int ID = 14004;
        public ProcessergS2c_player_stop_move()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // On FightLand maps the handler returns before any lookup, so no character is stopped.
            if (SceneHelper.s_currentMapType == Map_Type.FightLand)
                return;

            // The `as` cast gives null both for a missing character and for one of another
            // controller type.
            MessageCharacterController character = SingleInstance<CharacterManager>.instance.GetCharacter(m_ProtoObj.player_id) as MessageCharacterController;

            // Server coordinates are converted to a client Vector3 before the null check, so this
            // conversion runs even when no character is found.
            Vector3 pos = Vector3SCChange.S2C(m_ProtoObj.pos_x, m_ProtoObj.pos_y, m_ProtoObj.pos_z);

            if (character != null)
                character.Stop(pos, pos, m_ProtoObj.time, m_ProtoObj.time);
        }
    }
}
