/*
 * Removes the character unit whose id the message names, using the general character manager.
 */
using SingleInstance;


namespace NetWorkMessage
{
    public class Processergs2c_remove_pet : ProcesserBase<ProtoNetWorkMessage.gs2c_remove_pet, Processergs2c_remove_pet>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_remove_pet;

        public Processergs2c_remove_pet() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            CharacterManager.instance.DelCharacterUnit(m_ProtoObj.id);
        }
    }
}
