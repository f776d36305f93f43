/*
 * Handles the first page of a ranking list. After RankingListDataManager.Update, if fewer entries
 * arrived than all_rank_num, it sends a c2gs_rank_flip request for each further page; otherwise it
 * shows the broadcast panel at once.
 */
namespace NetWorkMessage {
    using ProtoNetWorkMessage;
    using SingleInstance;
    using System;
    using UnityCommon.DebugTools;
    using UnityEngine;

    public class Processergs2c_rank_open : ProcesserBase<gs2c_rank_open, Processergs2c_rank_open>
    {
        public const int ID = 28002;

        public Processergs2c_rank_open()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            RankingListDataManager.instance.Update(m_ProtoObj);

            if (m_ProtoObj.rank_list.Count < m_ProtoObj.all_rank_num)
            {
                // 向上取整
                int _len = Mathf.CeilToInt((((m_ProtoObj.all_rank_num <= 60) ? (m_ProtoObj.all_rank_num) : (60))) / 20f);

                for (int i = 2; i <= _len; i++)
                {
                    c2gs_rank_flip _cashData = new c2gs_rank_flip();
                    _cashData.type = m_ProtoObj.type;
                    _cashData.page = i;
                    MapServer.instance.Send(_cashData, GameCode.cmd_c2gs_rank_flip);
                }
            }
            else
            {
                RankingListDataManager.instance.m_msg = false;
                UIRankingListBroadcastEvent.instance.OnEvent(RankingListBroadcast.Show);
            }
        }
    }
}
