/*
 * Creates a pet unit from the look-info message, and starts its grow effect when first is 1.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_look_info_pet : ProcesserBase<ProtoNetWorkMessage.gs2c_look_info_pet, Processergs2c_look_info_pet>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_look_info_pet;

        public Processergs2c_look_info_pet() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            CharacterManager.instance.CreatePetUnit(m_ProtoObj.id, m_ProtoObj);
            // Only the value 1 triggers growth; 0 or any other value just creates the unit.
            if (m_ProtoObj.first==1)
            {
                PetBase petBase = PetManager.instance.Find(m_ProtoObj.id);
                // The lookup can return null, so SetGrow is called only when the pet is found.
                if (petBase!=null)
                {
                    petBase.SetGrow();
                }
            }
        }
    }
}
