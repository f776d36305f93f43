/*
 * Applies a single boss update by passing the one boss_info to WorldBossManager.ChangeBossState.
 * It then raises the same two refresh events as the full boss list handler, so both messages end
 * in the same UI refresh.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_boss_info_update : ProcesserBase<gs2c_boss_info_update, Processergs2c_boss_info_update>
    {
        public const int ID = 13033;
        public Processergs2c_boss_info_update()
        {

        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.MsgLogNoEncryption, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);

            SingleInstance<WorldBossManager>.instance.ChangeBossState(m_ProtoObj.boss_info);

            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Ref_WorldRef);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Boss_RefRem);
        }
    }
}
