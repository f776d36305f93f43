/*
 * Applies per-prize exchange counters from the server to the Exchange activity. If that activity
 * is not present in ActivityManager, or is not an ExchangeActivityData, the message has no effect.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_activity_item_exchange_info : ProcesserBase<gs2c_activity_item_exchange_info, Processergs2c_activity_item_exchange_info>
    {
        public const int ID = 21014;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            ExchangeActivityData exchangeActivityData = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Exchange) as ExchangeActivityData;
            if (exchangeActivityData != null)
            {
                // Each entry hands its prize id and count to SetPrizeCurrent, in the order the
                // server sent them.
                for (int i = 0; i < m_ProtoObj.item_exchange_infos.Count; i++)
                {
                    exchangeActivityData.SetPrizeCurrent(m_ProtoObj.item_exchange_infos[i].id, m_ProtoObj.item_exchange_infos[i].cnt);
                }
            }
        }
    }
}
