/*
 * Handles the guild copy reply by logging it and passing the whole message to
 * GuildInfo.instance.CopyLeague.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_copy_league : ProcesserBase<gs2c_copy_league, Processergs2c_copy_league>
    {
        public const int ID = (int)GameCode.cmd_gs2c_copy_league;

        public Processergs2c_copy_league()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // This handler raises no UI event itself; anything further happens inside CopyLeague.
            GuildInfo.instance.CopyLeague(m_ProtoObj);
        }
    }
}
