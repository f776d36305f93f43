/*
 * Applies a skill's effects from a server message. Use runs only for casters other than the local
 * character. Effect always runs with the effect list. Show runs only for another player character,
 * and only when m_isShowPlayerMesh is false.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_skill_effect : ProcesserBase<gs2c_skill_effect, Processergs2c_skill_effect>
    {
        public new const int ID = 12020;
        public Processergs2c_skill_effect()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // Use is skipped when the caster is the local character, and also when its m_control
            // is null.
            if ((MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control != null) && (m_ProtoObj.casterid != MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_ID))
            {
                SingleInstance<SkillUseCheckManager>.instance.Use(m_ProtoObj.casterid, m_ProtoObj.skillid, m_ProtoObj.time);
            }
            // Effect runs for every caster, including the local character.
            SingleInstance<SkillUseCheckManager>.instance.Effect(m_ProtoObj.casterid, m_ProtoObj.skillid, m_ProtoObj.time, m_ProtoObj.effectList);
            // GetCharacter returns null for an unknown caster, and Show is then skipped.
            CharacterBase c = SingleInstance<CharacterManager>.instance.GetCharacter(m_ProtoObj.casterid);
            // All three tests must pass: the caster is not local, it is a player-type character,
            // and m_isShowPlayerMesh is false.
            if ((c != null) && (m_ProtoObj.casterid != MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_ID) && 
                (c.m_info.m_objType == OBJECT_TYPE.NTYPE_PLAYER)&&
                (SingleInstance<GameGlobalData>.instance.m_isShowPlayerMesh == false))
            {
                SingleInstance<SkillUseCheckManager>.instance.Show(m_ProtoObj.casterid, m_ProtoObj.skillid, m_ProtoObj.time);
            }
        }
    }
}
