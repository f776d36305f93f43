using ProtoNetWorkMessage;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    /// <summary>
    /// The answer to c2gs_apply_shabake_war (tokens handed in for the sand-city war): the number the
    /// guild has handed in, which GuildInfo keeps and the hand-in panel shows.
    /// </summary>
    public class Processergs2c_apply_shabake_war : ProcesserBase<gs2c_apply_shabake_war, Processergs2c_apply_shabake_war>
    {
        public const int ID = (int)GameCode.cmd_gs2c_apply_shabake_war;

        public Processergs2c_apply_shabake_war()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            GuildInfo.instance.GetApplyShabakeWar(m_ProtoObj.num);
        }
    }
}
