/*
 * Handles the server's list of actors that leave view. Each id in id_list is sorted by a type
 * field packed into the id. Items go to the drop-item manager, traps go to the trap manager, and
 * every other type goes to the character manager.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_actor_disapearlist : ProcesserBase<gs2c_actor_disapearlist, Processergs2c_actor_disapearlist>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_ACTOR_DISAPEARLIST ;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());


            foreach (long e in m_ProtoObj.id_list)
            {
                // Bits 47 to 51 of the id hold the type: shift right by 47 and keep five bits, so
                // the id (5L << 47) + 100 gives 5.
                long monsterType = (e >> 47) & 0x01F;

                switch (monsterType)
                {
                    case (long)ActorType.Item:
                    {
                        SingleInstance<DropItemManager>.instance.Del(e);
                        break;
                    }
                    case (long)ActorType.Trap:
                    {
                        SingleInstance<TrapManager>.instance.Remove(e);
                        break;
                    }
                    default:
                    {
                            SingleInstance<CharacterManager>.instance.DelCharacterUnit(e);
                            break;
                    }
                }
            }
        }
    }
}
