/*
 * Handles the return to role selection by clearing the hold-on state, rebuilding the role list and
 * starting the role screen transition.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_return_select_role : ProcesserBase<ProtoNetWorkMessage.gs2c_return_select_role, Processergs2c_return_select_role>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_return_select_role;

        public Processergs2c_return_select_role() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            NetworkHelper.CloseHoldOn();
            //server返回之后进行转场
            ChoiceRoleData.instance.Init(m_ProtoObj.player_list);
            // Sets the key to -1, which replaces any key stored by Processergs2c_reconnect_key.
            ChoiceRoleData.instance.useKey = -1;
            NetworkHelper.ChoiceRole(NetworkHelper.State.CreateRole);
        }
    }
}
