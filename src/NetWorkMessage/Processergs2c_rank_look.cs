/*
 * Handles a ranking look-up reply: PlayerInfo.UpdatePlayerInfo takes the message first, then
 * Helpers.SetPanelBeforeSee runs after the data update.
 */
namespace NetWorkMessage {
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_rank_look : ProcesserBase<gs2c_rank_look, Processergs2c_rank_look> {
        public const int ID = 28004;

        public Processergs2c_rank_look() {
        }
        
        public override void process() {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            PlayerInfo.UpdatePlayerInfo(m_ProtoObj);
            Helpers.SetPanelBeforeSee();
        }
    }
}
