/*
 * Handles the login reply along two paths. During automatic re-login it goes straight into the
 * game with the stored player id. Otherwise it opens role creation or role selection, or shows an
 * error for a failed code.
 */
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_login_ret : ProcesserBase<ProtoNetWorkMessage.gs2c_login_ret,Processergs2c_login_ret>
    {
        public const int ID = (int) ProtoNetWorkMessage.GameCode.cmd_gs2c_login_ret;

        public Processergs2c_login_ret(){ }


        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // Runs before either path, so the hold-on state is cleared on every reply.
            NetworkHelper.CloseHoldOn();
            //自动登录

            if (Game.m_autoLogin)
            {
                if (m_ProtoObj.ret_code == 0)
                {
                    // Skips the role screens by sending enter-game at once for
                    // ChoiceRoleData.usePlayerId. The player list in this reply is not read.
                    ProtoNetWorkMessage.c2gs_enter_game enterGame = new ProtoNetWorkMessage.c2gs_enter_game();
                    enterGame.player_id =  ChoiceRoleData.instance.usePlayerId;
                    MapServer.instance.Send(enterGame, ProtoNetWorkMessage.GameCode.cmd_c2gs_enter_game);
                    // Both flags are cleared on success and on failure. This means a second failed
                    // reply goes through the normal path instead of retrying again.
                    Game.m_autoLoginState = false;
                    Game.m_autoLogin = false;
                }
                else
                {
                    Game.m_autoLoginState = false;
                    Game.m_autoLogin = false;
                    NetworkHelper.RepeatLogin();
                }
                // The early return keeps auto-login replies from also driving the role-screen
                // states below.
                return;
            }

            string hintStr = string.Empty;

            if (m_ProtoObj.ret_code == 0)
            {
                ChoiceRoleData.instance.Init(m_ProtoObj.player_list);
                // An empty list sends the player to role creation; one or more players lead to
                // role selection.
                if (m_ProtoObj.player_list.Count==0)
                {
                    GameStateMachine.instance.NextState(new GS_CreateRole());
                }
                else
                {
                    GameStateMachine.instance.NextState(new GS_ChoieRole());
                }
                if (LocallySaveFile.instance.B_Frist)
                {
                    AllSDKManager.instance.SendFirstTimeExperience("chooseserver");
                }
                // The retention event carries the name of the server chosen in ServerDataManager.
                AllSDKManager.instance.SendRetention("chooseserver", ServerDataManager.instance.choiceServer.name);
                return;
            }

            switch ((ProtoNetWorkMessage.enum_login_ret_code)m_ProtoObj.ret_code)
            {
                case ProtoNetWorkMessage.enum_login_ret_code.LOGIN_ERE_DATA      : hintStr=Helpers.Language(760025);break;
                case ProtoNetWorkMessage.enum_login_ret_code.LOGIN_ERR_NO_PLAYER : hintStr=Helpers.Language(760026);break;
                case ProtoNetWorkMessage.enum_login_ret_code.LOGIN_ERR_DB        : hintStr=Helpers.Language(760027);break;
                case ProtoNetWorkMessage.enum_login_ret_code.LOGIN_ERR_1         : hintStr=Helpers.Language(760028);break;
                case ProtoNetWorkMessage.enum_login_ret_code.LOGIN_ERR_PASSWORD  : hintStr=Helpers.Language(760029);break;
                case ProtoNetWorkMessage.enum_login_ret_code.LOGIN_ERR_SERVE     : hintStr = Helpers.Language(760030); break;
                case ProtoNetWorkMessage.enum_login_ret_code.LOGIN_ERR_SPID   : hintStr = Helpers.Language(760031); break;
                // An unlisted code is shown as its raw number through format text 760032; for
                // example, code 99 appears as 99.
                default                                                        : hintStr = string.Format(Helpers.Language(760032), m_ProtoObj.ret_code); break;
            }
            
            // Both error paths end here. Success has already returned.
            NetworkHelper.OpenCommonHint(hintStr,true);
        }
    }
}
