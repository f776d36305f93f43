/*
 * Handles the reconnect reply. Success clears the world units and restarts the heartbeat. Any
 * other code turns on automatic re-login.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_reconnect : ProcesserBase<ProtoNetWorkMessage.gs2c_reconnect, Processergs2c_reconnect>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_reconnect;

        public Processergs2c_reconnect() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            switch ((ProtoNetWorkMessage.enum_reconnect_ret_code)m_ProtoObj.ret_code)
            {
                case ProtoNetWorkMessage.enum_reconnect_ret_code.RECONNECT_RET_SUCCESS:
                    {
                        // Monsters and pets are cleared before the character manager, and the
                        // error hint is closed first.
                        UIManager.instance.CloseUI<UICommonHint>();
                        MonsterManager.instance.Clear();
                        PetManager.instance.Clear();
                        CharacterManager.instance.Clear();
                        // Sets ChoiceRoleData.b before the heartbeat is started again.
                        ChoiceRoleData.instance.b = true;
                        WinMain.instance.StartSendHearttime();
                        break;
                    }
                default:
                    {
                        // Setting both flags before RepeatLogin sends the resulting login reply
                        // into the auto-login branch, which enters the game with the stored player
                        // id.
                        Game.m_autoLogin = true;
                        Game.m_autoLoginState = true;
                        NetworkHelper.RepeatLogin();
                        break;
                    }
            }
        }
    }
}
