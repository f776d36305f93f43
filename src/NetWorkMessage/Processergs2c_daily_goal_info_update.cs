/*
 * Feeds a daily goal update to DailyManager.InitNetMsg, the same method name the full goal list
 * handler calls with its own message type. It then raises Ref_DailyList so the list UI reloads.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_daily_goal_info_update : ProcesserBase<gs2c_daily_goal_info_update, Processergs2c_daily_goal_info_update>
    {
        public const int ID = 27014;
        public Processergs2c_daily_goal_info_update()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<DailyManager>.instance.InitNetMsg(m_ProtoObj);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Ref_DailyList);
        }
    }
}
