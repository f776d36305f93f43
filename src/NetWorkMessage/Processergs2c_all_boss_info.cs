/*
 * Handles the full boss list. After logging, it passes each entry in boss_infos to
 * WorldBossManager.ChangeBossState, then raises two UI refresh events once all the entries are
 * applied.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_all_boss_info : ProcesserBase<gs2c_all_boss_info, Processergs2c_all_boss_info>
    {
        public const int ID = 13032;
        public Processergs2c_all_boss_info()
        {

        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);

            foreach (var item in m_ProtoObj.boss_infos)
            {
                SingleInstance<WorldBossManager>.instance.ChangeBossState(item);
            }

            // The events are raised after the loop so listeners read the fully updated state, and
            // an empty boss_infos still fires both of them.
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Ref_WorldRef);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Boss_RefRem);
        }
    }
}
