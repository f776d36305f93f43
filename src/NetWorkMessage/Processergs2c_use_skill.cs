/*
 * Forwards a skill-use message to the caster's MessageCharacterController, and ignores it when the
 * caster is not found or has another controller type.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityEngine;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_use_skill : ProcesserBase<gs2c_use_skill, Processergs2c_use_skill>
    {
        public new const int ID = 12018;
        public Processergs2c_use_skill()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // The `as` cast gives null both for unknown IDs and for characters that are not a
            // MessageCharacterController.
            MessageCharacterController character = SingleInstance<CharacterManager>.instance.GetCharacter(m_ProtoObj.casterid) as MessageCharacterController;

            if (character != null)
            {
                // The whole message is passed on, and Skill reads its fields itself.
                character.Skill(m_ProtoObj);
            }
        }
    }
}
