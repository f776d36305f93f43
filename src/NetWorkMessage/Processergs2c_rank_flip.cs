/*
 * Handles a further page of a ranking list: RankingListDataManager.Update takes it, and when
 * NumberMax reports the list of that type as full, the broadcast panel is shown.
 */
namespace NetWorkMessage {
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_rank_flip : ProcesserBase<gs2c_rank_flip, Processergs2c_rank_flip> {
        public const int ID = 28006;

        public Processergs2c_rank_flip() {
        }
        
        public override void process() {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            RankingListDataManager.instance.Update(m_ProtoObj);

            if (RankingListDataManager.instance.NumberMax((RankingList_Type)m_ProtoObj.type))
            {
                // m_msg is cleared before Show fires, the same as the rank_open path when no
                // paging is needed.
                RankingListDataManager.instance.m_msg = false;
                UIRankingListBroadcastEvent.instance.OnEvent(RankingListBroadcast.Show);
            }
        }
    }
}
