/*
 * Reacts to a league application result. When player_id is the local player, it raises
 * Guild_Create_Sus and stops. For anyone else, it requests the apply list again with argument 0
 * and raises Guild_Ref_Apply.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_apply_op_league : ProcesserBase<gs2c_apply_op_league, Processergs2c_apply_op_league>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_HANDLE_APPLY_LEAGUE;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // The early return keeps the local player's own result from starting an apply-list
            // request and refresh.
            if (SingleInstance<GameGlobalData>.instance.playerData.m_info.m_ID == m_ProtoObj.player_id)
            {
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Create_Sus);
                return;
            }

            SingleInstance<GuildInfo>.instance.SendMsgGetApplyInfo(0);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Ref_Apply);
            
        }
    }
}
