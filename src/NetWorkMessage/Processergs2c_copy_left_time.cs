using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_copy_left_time : ProcesserBase<gs2c_copy_left_time, Processergs2c_copy_left_time>
    {
        public const int ID = 	(int)NetMessageGS2C.GS2C_COPY_LEFT_TIME  ;
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // The time is set before the refresh event, so the countdown (UIFairyland) reads the new value.
            SingleInstance<GameGlobalData>.instance.copyData.m_fairyTime = m_ProtoObj.time;
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_RefreshTime);
        }
    }
}
