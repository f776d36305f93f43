/*
 * Moves a character to a position set by the server. The server coordinates are converted with
 * Vector3SCChange.S2C and the character is found by player_id. The position is then written into
 * both its info record and its transform; unknown ids are ignored.
 */
using lcc;
using ProtoNetWorkMessage;
using UnityEngine;

namespace NetWorkMessage
{
    public class Processergs2c_player_sync_pos : ProcesserBase<gs2c_player_sync_pos, Processergs2c_player_sync_pos>
    {
		public const int ID = 14005;

		//处理
		public override void process()
        {
			           

            Vector3 __real_pos = Vector3SCChange.S2C(m_ProtoObj.pos_x, m_ProtoObj.pos_y, m_ProtoObj.pos_z);
            CharacterBase __character = SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(m_ProtoObj.player_id);
            if (__character != null)
            {

                // m_agent is switched off before both position writes and back on after them; keep
                // any further position writes inside this bracket.
                __character.m_agent.enabled = false;
                __character.m_info.m_pos = __real_pos;
                __character.m_transform.position = __real_pos;
                __character.m_agent.enabled = true;
            }

            
        }
    }
}
