/*
 * Handles an NPC appearance message by logging it and passing the NPC id, together with the whole
 * message, to CharacterManager.CreateNPCUnit. No other state is touched here.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_look_info_npc : ProcesserBase<gs2c_look_info_npc, Processergs2c_look_info_npc>
    {
        public const int ID = 0x36b8;
        public Processergs2c_look_info_npc()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<CharacterManager>.instance.CreateNPCUnit(m_ProtoObj.id, m_ProtoObj);
        }
    }
}
