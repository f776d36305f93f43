using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    /// <summary>
    /// A skill the server gave the hero: it is learned, and an active level 1 skill goes to the first empty
    /// slot of the skill bar.
    /// </summary>
    public class Processergs2c_add_skill : ProcesserBase<gs2c_add_skill, Processergs2c_add_skill>
    {
        public const int ID = (int)GameCode.cmd_gs2c_add_skill;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            SingleInstance<GameGlobalData>.instance.playerData.m_skill.LearnSkill(m_ProtoObj.skill_id);
            SingleInstance<GameGlobalData>.instance.playerData.m_skill.AutoSetSkill(m_ProtoObj.skill_id);
        }
    }
}
