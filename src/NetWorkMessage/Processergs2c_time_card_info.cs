/*
 * Handles time card info: it logs on the MsgLogNoEncryption channel rather than Activity, then
 * passes the message first to the player data's InitMonth and then to PointCardInfo.Process, in
 * that order.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_time_card_info : ProcesserBase<gs2c_time_card_info, Processergs2c_time_card_info>
    {
        public const int ID = 21011;
        public Processergs2c_time_card_info()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<GameGlobalData>.instance.playerData.InitMonth(m_ProtoObj);
            PointCardInfo.Process(m_ProtoObj);
        }
    }

}
