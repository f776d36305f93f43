/*
 * Teleports a character to a server-sent position. For the main character it also plays an effect,
 * stops auto actions and settles any pending flying-shoe task state.
 */
using SingleInstance;
using UnityCommon.DebugTools;
using RoleAutoAction;

namespace NetWorkMessage
{
    public class Processergs2c_teleport : ProcesserBase<ProtoNetWorkMessage.gs2c_teleport, Processergs2c_teleport>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_teleport;

        public Processergs2c_teleport(){}


        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            CharacterBase control = CharacterManager.instance.GetCharacter(m_ProtoObj.id);
            // A missing character is skipped, but the main-character check below still runs.
            if (control!=null)
            {
                control.Teleport(Vector3SCChange.S2C(m_ProtoObj.pos_x, m_ProtoObj.pos_y, m_ProtoObj.pos_z));
            }
            if (m_ProtoObj.id==MainCharacter.instance.m_control.m_info.m_ID)
            {
                // The effect is parented to the main character with scale one and a zero offset,
                // so it sits on the character and moves with it.
                ParticleSystemBase ps = EffectManager.instance.Play<ParticleSystemBase>("chuansong_buff", 1.0f);
                ps.transform.parent = MainCharacter.instance.m_control.transform;
                ps.transform.localScale = UnityEngine.Vector3.one;
                ps.transform.localPosition = UnityEngine.Vector3.zero;
                // The task auto-process is stopped only when auto-pick was enabled.
                if (AutoPick.instance.enabled)
                {
                    AutoPick.instance.Stop();
                    TaskAutoProcess.instance.Stop();
                }
                ShoesUse_Type useType = AutoRealize.instance.m_useType;
                // Only a teleport from task-type shoe use marks startUseFlyshoes and calls
                // Task.Keep.
                if (useType == ShoesUse_Type.Task)
                {
                    Task.startUseFlyshoes = true;
                    Task.Keep();
                }
                // The use type and id are reset on every main-character teleport, so a later
                // teleport does not repeat the task step.
                AutoRealize.instance.m_useType = ShoesUse_Type.NULL;
                AutoRealize.instance.m_useId = 0;
            }
        }
    }
}
