/*
 * Hands the full daily goal message to DailyManager.InitNetMsg, then raises Ref_DailyList so the
 * daily list UI redraws.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_all_daily_goal_info : ProcesserBase<gs2c_all_daily_goal_info, Processergs2c_all_daily_goal_info>
    {
        public const int ID = 27013;
        public Processergs2c_all_daily_goal_info()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<DailyManager>.instance.InitNetMsg(m_ProtoObj);
            // Fired after InitNetMsg, so listeners see the data it just stored.
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Ref_DailyList);
        }
    }
}
