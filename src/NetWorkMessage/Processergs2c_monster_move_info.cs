/*
 * Starts a monster moving by converting its current and target positions from server to client
 * coordinates and calling Move on the monster's controller. Unlike player movement, both time
 * arguments are passed as zero.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_monster_move_info : ProcesserBase<gs2c_monster_move_info, Processergs2c_monster_move_info>
    {
        public const int ID = 0x36be;

        public Processergs2c_monster_move_info()
        {
        }
        public override void process()
        {
			CharacterBase temp = SingleInstance.SingleInstance<CharacterManager>.instance.GetCharacter(m_ProtoObj.id);
			// Characters that are missing, or that are not a MessageCharacterController, are
			// ignored.
			if(temp != null)
			{
				MessageCharacterController networkCharacterController = temp as MessageCharacterController;
				Vector3 playerPos = Vector3SCChange.S2C(m_ProtoObj.pos_x, m_ProtoObj.pos_y, m_ProtoObj.pos_z);
				Vector3 targetPos = Vector3SCChange.S2C(m_ProtoObj.pos_infos.x, m_ProtoObj.pos_infos.y, m_ProtoObj.pos_infos.z);
				if (networkCharacterController != null)
				{
					networkCharacterController.Move(playerPos, targetPos, 0L, 0L);
				}
			}
		}
    }
}
