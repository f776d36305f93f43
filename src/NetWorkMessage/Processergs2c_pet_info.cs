/*
 * Only logs the pet-info message. process reads no fields and changes no state.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_pet_info : ProcesserBase<ProtoNetWorkMessage.gs2c_pet_info, Processergs2c_pet_info>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_pet_info;

        public Processergs2c_pet_info(){}


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

        }
    }
}
