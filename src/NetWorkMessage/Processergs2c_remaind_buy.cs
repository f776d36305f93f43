/*
 * Reports a completed shop purchase by passing the goods id and the server's remaining count to
 * SevenDaysTargetDataManager.ShopBuySuccess, after logging the message.
 */
using UnityEngine;
using NetWorkMessage;
using ProtoNetWorkMessage;
namespace NetWorkMessage
{
    public class Processergs2c_remaind_buy : ProcesserBase<gs2c_remaind_buy, Processergs2c_remaind_buy>
    {
        public const int ID = 0x7d48;
        public Processergs2c_remaind_buy()
        {
        }
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.MsgLog, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance.SingleInstance<SevenDaysTargetDataManager>.instance.ShopBuySuccess(m_ProtoObj.good_id, m_ProtoObj.remain_count);
        }
    }
}
