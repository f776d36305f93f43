/*
 * Plays a list of role effects through SkillUseCheckManager, calling Use, Effect and Show in that
 * order with zero caster, skill and time.
 */
using UnityEngine;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_role_effect : ProcesserBase<gs2c_role_effect, Processergs2c_role_effect>
    {
        public new const int ID = 12016;
        public Processergs2c_role_effect()
        { 
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // An empty effectList returns before any manager call, so Use and Show are not
            // triggered either.
            if (m_ProtoObj.effectList.Count == 0)
                return;
            // Zero is passed for caster ID, skill ID and time. The effect list is the only data
            // forwarded.
            SingleInstance<SkillUseCheckManager>.instance.Use(0, 0, 0);
            SingleInstance<SkillUseCheckManager>.instance.Effect(0, 0, 0, m_ProtoObj.effectList);
            SingleInstance<SkillUseCheckManager>.instance.Show(0, 0, 0);
        }
    }
}
