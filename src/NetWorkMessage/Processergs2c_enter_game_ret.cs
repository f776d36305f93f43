/*
 * Switches the client into gameplay when the server accepts enter-game. It stores the start map
 * and position, tears down all UI and sets the rank-list flag.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_enter_game_ret : ProcesserBase<ProtoNetWorkMessage.gs2c_enter_game_ret, Processergs2c_enter_game_ret>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_enter_game_ret;

        public Processergs2c_enter_game_ret() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            NetworkHelper.CloseHoldOn();
            AudioPlayHelper.Clear();
            // The map id and converted position are written before the state change below, so
            // GameGlobalData already holds them when GS_GamePlay begins.
            GameGlobalData.instance.mapData.m_mapID = m_ProtoObj.map_data_id;
            GameGlobalData.instance.playerData.m_info.m_pos = Vector3SCChange.S2C(m_ProtoObj.x, m_ProtoObj.y, m_ProtoObj.z);
            // Windows are first closed and then deleted, which empties the UI manager before
            // gameplay starts.
            UIManager.instance.CloseAllUI();
            UIManager.instance.DelAllUI();
            GameStateMachine.Instance.NextState(new GS_GamePlay());
            CacheScene.Clear();
            // The list is shown only when rank_open is 0; for example, 1 hides it.
            RankingListDataManager.isShow = m_ProtoObj.rank_open == 0;
            IMInterface.instance.LoginSuccess();
        }
    }
}
