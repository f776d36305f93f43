/*
 * Handles the reply to a delete-role request, rebuilding the role list only when ret_code is 0.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_delete_player_ret : ProcesserBase<ProtoNetWorkMessage.gs2c_delete_player_ret, Processergs2c_delete_player_ret>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_delete_player_ret;

        public Processergs2c_delete_player_ret() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            NetworkHelper.CloseHoldOn();
            // A non-zero code does nothing beyond clearing the hold-on state above.
            if (m_ProtoObj.ret_code==0)
            {
                // Delete success is announced first. Then the list is rebuilt from player_list,
                // and only after that is Choie_Init raised, so its listeners see the new list.
                UILoginBroadcastEvent.instance.OnEvent(LoginBroadcast.Choie_DeleteSuccess);
                ChoiceRoleData.instance.Init(m_ProtoObj.player_list);
                UILoginBroadcastEvent.instance.OnEvent(LoginBroadcast.Choie_Init);
            }
        }
    }
}
