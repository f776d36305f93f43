/*
 * Handles a monster appearance message by logging it and passing the monster id, together with the
 * whole message, to CharacterManager.CreateMonsterUnit. No other state is touched here.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_look_info_monster : ProcesserBase<gs2c_look_info_monster, Processergs2c_look_info_monster>
    {
        public const int ID = 0x36b7;
        public Processergs2c_look_info_monster()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<CharacterManager>.instance.CreateMonsterUnit(m_ProtoObj.id, m_ProtoObj);
        }
    }
}
