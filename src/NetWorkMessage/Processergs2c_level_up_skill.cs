using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    /// <summary>
    /// The reply to c2gs_level_up_skill: the skill at its new level (the first level when it was learned).
    /// </summary>
    public class Processergs2c_level_up_skill : ProcesserBase<gs2c_level_up_skill, Processergs2c_level_up_skill>
    {
        public const int ID = (int)GameCode.cmd_gs2c_level_up_skill;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            SingleInstance<GameGlobalData>.instance.playerData.m_skill.LearnSkill(m_ProtoObj.skill_id);
        }
    }
}
