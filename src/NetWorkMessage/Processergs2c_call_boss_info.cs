/*
 * Opens or closes the summoned world boss from the server's info and mirrors its map, line,
 * position and monster id into SummonManager fields.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_call_boss_info : ProcesserBase<gs2c_call_boss_info, Processergs2c_call_boss_info>
    {
        public const int ID = 21015;
        public Processergs2c_call_boss_info()
        {

        }
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : lefttime " + m_ProtoObj.left_time + "   type : " + m_ProtoObj.type, true);
            // Only type 0 together with left_time 0 closes the boss. Any other pair opens it: for
            // example, type 0 with left_time 30 calls OpenWorldBoss(30.0f, false).
            if (m_ProtoObj.type == 0 && m_ProtoObj.left_time == 0)
            {
                SingleInstance<SummonManager>.instance.CloseWorldBoss();

                // The location fields are zeroed so that no stale map, line, position or monster
                // id stays behind after closing.
                SingleInstance<SummonManager>.instance.m_mapID = 0;
                SingleInstance<SummonManager>.instance.m_lineID = 0;
                SingleInstance<SummonManager>.instance.m_posX = 0;
                SingleInstance<SummonManager>.instance.m_posY = 0;
                SingleInstance<SummonManager>.instance.m_monsterID = 0;
            }
            else
            {
                // Multiplying by 1.0f turns left_time into a float, and the second argument is
                // true only when type is 1.
                SingleInstance<SummonManager>.instance.OpenWorldBoss(m_ProtoObj.left_time * 1.0f, m_ProtoObj.type == 1);

                // These fields are stored after OpenWorldBoss returns, so anything that call reads
                // from them still holds the earlier values.
                SingleInstance<SummonManager>.instance.m_mapID = m_ProtoObj.map_data_id;
                SingleInstance<SummonManager>.instance.m_lineID = m_ProtoObj.line_id;
                SingleInstance<SummonManager>.instance.m_posX = m_ProtoObj.x;
                SingleInstance<SummonManager>.instance.m_posY = m_ProtoObj.y;
                SingleInstance<SummonManager>.instance.m_monsterID = m_ProtoObj.monster_id;
            }
        }
    }
}
