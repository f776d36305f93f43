/*
 * Moves a networked character in response to a server movement message, converting the current and
 * target positions from server to client coordinates and passing them, with both timestamps, to
 * the character's Move.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;

namespace NetWorkMessage
{
    public class ProcessergS2c_player_move : ProcesserBase<gs2c_player_move, ProcessergS2c_player_move>
	{
		public const int ID = 0x36b2;
	
		public ProcessergS2c_player_move()
		{		
		}

		
        public override void process()
        {
            //屏蔽战场的角色移动消息[此异步消息,有可能晚于地图切换[切换战场时会清除人物]]
            if(SceneHelper.s_currentMapType == CommonEnum.Map_Type.FightLand)
            {
                return;
            }

            // An as cast yields null for a character that is not a MessageCharacterController, and
            // the null check below then drops the message.
            MessageCharacterController networkCharacterController = SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(m_ProtoObj.player_id) as MessageCharacterController;
			Vector3 playerPos = Vector3SCChange.S2C(m_ProtoObj.pos_x, m_ProtoObj.pos_y, m_ProtoObj.pos_z);
			Vector3 targetPos = Vector3SCChange.S2C(m_ProtoObj.pos_infos.x, m_ProtoObj.pos_infos.y, m_ProtoObj.pos_infos.z);

			if (networkCharacterController != null)
			{
				networkCharacterController.Move(playerPos, targetPos, m_ProtoObj.time, m_ProtoObj.pos_infos.time);
			}
		}
	}
}
