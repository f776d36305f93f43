/*
 * Records the server's line count and the state of each line in Helpers, then broadcasts the count
 * through the LineMax event.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;
using System.Collections.Generic;

namespace NetWorkMessage
{
    public class Processergs2c_get_lines : ProcesserBase<gs2c_get_lines, Processergs2c_get_lines>
    {
        public const int ID = 	(int)NetMessageGS2C.GS2C_GET_LINES ;
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            SingleInstance<Helpers>.instance.LinesMax = m_ProtoObj.lines ;
            // Each message replaces the dictionary, so lines missing from this list lose their old
            // state. A repeated line_id in line_infos makes Add throw.
            SingleInstance<Helpers>.instance.m_lineStates = new Dictionary<int, int>();

            foreach(line_info tInfo in m_ProtoObj.line_infos)
            {
                SingleInstance<Helpers>.instance.m_lineStates.Add(tInfo.line_id, tInfo.state);
            }

            SingleInstance<UIEventManager>.instance.OnEvent<int>(UIEventEnum.LineMax, m_ProtoObj.lines);
        }
    }
}
