/*
 * Handles the server's reply to a league application. A league_id of -1 makes GuildInfo request
 * the apply info again; any other id resets the find panel's selection limit and refreshes the
 * guild-find UI.
 */
using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_apply_league : ProcesserBase<gs2c_apply_league, Processergs2c_apply_league>
    {
        public const int ID = 29010;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            long _lID = m_ProtoObj.league_id;
            // -1 is the only value routed to GuildInfo; every other id, including 0, takes the
            // refresh branch.
            if (_lID == -1)
            {
                SingleInstance.SingleInstance<GuildInfo>.instance.SendMsgGetApplyInfo(0);
            }
            else
            {
                SingleInstance.SingleInstance<GuildFindInfoManager>.instance.m_selete.m_limit = -1;
                SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Find_Ref);
            }
        }
    }
}
