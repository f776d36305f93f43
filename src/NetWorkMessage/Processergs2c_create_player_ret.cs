/*
 * Processes the server's reply to a create-role request. It always clears the hold-on state first.
 * On success it adds the new player and moves to role selection. Each listed error code shows its
 * own hint.
 */
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_create_player_ret : ProcesserBase<ProtoNetWorkMessage.gs2c_create_player_ret, Processergs2c_create_player_ret>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_create_player_ret;

        public Processergs2c_create_player_ret() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // Runs before the switch, so the hold-on state is cleared whatever code comes back,
            // including codes that no case handles.
            NetworkHelper.CloseHoldOn();
            switch ((ProtoNetWorkMessage.enum_create_player__ret_code)m_ProtoObj.ret_code)
            {
                // The new player is added to the role list before the state change to
                // GS_ChoieRole, so that state starts with it already in the list.
                case ProtoNetWorkMessage.enum_create_player__ret_code.CREATE_PLAYER_RTE_SUCCESS      : ChoiceRoleData.instance.Add(m_ProtoObj.player);
                    GameStateMachine.instance.NextState(new GS_ChoieRole());
                    // The first-time event is sent only when LocallySaveFile.B_Frist is set. The
                    // retention event is sent on every success and carries the new player's name.
                    if (LocallySaveFile.instance.B_Frist)
                    {
                        AllSDKManager.instance.SendFirstTimeExperience("createrole");
                    }
                    AllSDKManager.instance.SendRetention("createrole", m_ProtoObj.player.name);
                    break;
                // Each error case shows the same one-button hint, with the body looked up by its
                // own language id and the button by 70001. The button callback only closes the
                // hint.
                case ProtoNetWorkMessage.enum_create_player__ret_code.CREATE_PLAYER_ERR_SEX   : UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.YES,Helpers.Language(760034), Helpers.Language(70001), delegate() { UIManager.instance.CloseUI<UICommonHint>(); }); break;
                case ProtoNetWorkMessage.enum_create_player__ret_code.CREATE_PLAYER_ERR_DATA : UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.YES,Helpers.Language(760035), Helpers.Language(70001), delegate() { UIManager.instance.CloseUI<UICommonHint>(); }); break;
                case ProtoNetWorkMessage.enum_create_player__ret_code.CREATE_PLAYER_ERR_NAME: UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.YES,Helpers.Language(760036), Helpers.Language(70001), delegate() { UIManager.instance.CloseUI<UICommonHint>(); }); break;
                case ProtoNetWorkMessage.enum_create_player__ret_code.CREATE_PLAYER_DB_ERR   : UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.YES,Helpers.Language(760037), Helpers.Language(70001), delegate() { UIManager.instance.CloseUI<UICommonHint>(); }); break;
            }
        }
    }
}
