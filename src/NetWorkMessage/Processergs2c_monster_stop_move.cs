/*
 * Stops a monster at the server's position. That position is converted to client coordinates and
 * passed to Stop as both the current and the target position, with zero times. Unknown characters
 * and those that are not controllers are ignored.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_monster_stop_move : ProcesserBase<gs2c_monster_stop_move, Processergs2c_monster_stop_move>
    {
        public const int ID = 0x36bd;
        public Processergs2c_monster_stop_move()
        {
        }
        public override void process()
        {
			MessageCharacterController networkCharacterController = SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(m_ProtoObj.id) as MessageCharacterController;
			Vector3 playerPos = Vector3SCChange.S2C(m_ProtoObj.pos_x, m_ProtoObj.pos_y, m_ProtoObj.pos_z);

			if (networkCharacterController != null)
			{
				networkCharacterController.Stop(playerPos, playerPos, 0L, 0L);
			}
		}
    }
}
