/*
 * Handles the Shabake war application list reply by logging it and passing the whole message to
 * GuildInfo.instance.GetShabakeApplyListMsg.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_shabake_war_apply_list : ProcesserBase<gs2c_shabake_war_apply_list, Processergs2c_shabake_war_apply_list>
    {
        public const int ID = (int)GameCode.cmd_gs2c_shabake_war_apply_list;

        public Processergs2c_shabake_war_apply_list()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The list is not read here; all handling is inside this call.
            GuildInfo.instance.GetShabakeApplyListMsg(m_ProtoObj);
        }
    }
}
