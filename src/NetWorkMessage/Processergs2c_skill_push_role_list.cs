/*
 * Moves every character affected by a skill push. The caster itself moves through OnSkillMove, and
 * every other found character is pushed through OnPushMove with the caster's ID. Targets come in x
 * and y only, and z is passed as 0.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityEngine;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_skill_push_role_list : ProcesserBase<gs2c_skill_push_role_list, Processergs2c_skill_push_role_list>
    {
        public new const int ID = 14022;

        public Processergs2c_skill_push_role_list()
        {
        }

        override public void process()
        {         
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            long caster = m_ProtoObj.castid;

            int c = m_ProtoObj.affect_roles.Count;

            // The message's skill_id is passed to both move calls under the name task_id.
            int task_id = m_ProtoObj.skill_id;

            foreach (push_role_info pri in m_ProtoObj.affect_roles)
            {

                CharacterBase other = SingleInstance<CharacterManager>.instance.GetCharacter(pri.id);
                // Affected IDs not known to CharacterManager are skipped without stopping the
                // loop.
                if (other == null)
                    continue;
                // Comparing with the caster ID separates the caster's own skill movement from the
                // push applied to others.
                if (other.Info.m_ID != caster)
                    other.OnPushMove(caster, Vector3SCChange.S2C(pri.target_x, pri.target_y, 0), task_id); 
                else
                    other.OnSkillMove(Vector3SCChange.S2C(pri.target_x, pri.target_y, 0), task_id); 
            }
        }
    }
}
