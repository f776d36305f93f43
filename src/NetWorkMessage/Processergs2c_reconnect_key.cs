/*
 * Stores the key from the message in ChoiceRoleData.useKey.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_reconnect_key : ProcesserBase<ProtoNetWorkMessage.gs2c_reconnect_key, Processergs2c_reconnect_key>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_reconnect_key;

        public Processergs2c_reconnect_key() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // Overwrites any earlier key. Processergs2c_return_select_role later sets this field
            // to -1.
            ChoiceRoleData.instance.useKey = m_ProtoObj.key;
        }
    }
}
