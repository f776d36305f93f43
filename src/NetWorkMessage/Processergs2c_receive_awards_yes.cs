/*
 * Confirms a claimed seven-day award. An object_flag of 0 sends the id to RewardReceiveSuccess and
 * 1 sends it to ActiveReceiveSuccess, mirroring the two branches the config message uses to
 * restore claimed awards.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;

namespace NetWorkMessage
{
    public class Processergs2c_receive_awards_yes : ProcesserBase<gs2c_receive_awards_yes, Processergs2c_receive_awards_yes>
    {
        public const int ID = 0x7d45;
        public Processergs2c_receive_awards_yes()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);

            // Any other object_flag value is only logged.
            switch ((int)m_ProtoObj.object_flag)
            {
                case 0:
                    SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.RewardReceiveSuccess(m_ProtoObj.objectId); 
                    break;
                case 1:
                    SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ActiveReceiveSuccess(m_ProtoObj.objectId);
                    break;
            }

        }
    }
}
