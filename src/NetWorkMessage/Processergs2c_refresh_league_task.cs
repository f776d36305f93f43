/*
 * Hands the whole league task refresh message to TaskManager.UpdateLeagueTask. This handler only
 * logs the message and forwards it, with no result-code check or UI event of its own.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_refresh_league_task : ProcesserBase<gs2c_refresh_league_task, Processergs2c_refresh_league_task>
    {
        public const int ID = 19014;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SingleInstance<TaskManager>.instance.UpdateLeagueTask(m_ProtoObj);
        }
    }
}
