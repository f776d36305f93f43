/*
 * Reports a spin outcome to the UI by raising LuckyTurntableAward with the item id, the count cast
 * to int, and a success flag that is true only when ret is 0. No client state is changed here.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_lucky_turntable_start : ProcesserBase<gs2c_lucky_turntable_start, Processergs2c_lucky_turntable_start>
    {
        public const int ID = 27038;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            if(m_ProtoObj.ret == 0)
            {
                // The cast converts item_num to int for the event's argument.
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableAward, m_ProtoObj.item_id, (int)m_ProtoObj.item_num, true);
            }
            else
            {
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.LuckyTurntableAward, m_ProtoObj.item_id, (int)m_ProtoObj.item_num, false);
            }
        }
    }
}
