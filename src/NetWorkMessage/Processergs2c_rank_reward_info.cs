/*
 * Applies the server's reward list to the ranking activity given by id. For each reward, a
 * non-empty name replaces the prize description. The state code is mapped to a prize state: 0 to
 * SCondition, 1 to RCanGet and anything else to SHaveAlreadyGet. A single
 * ActivityRewardStateChange event with the activity id follows the whole list. An unknown or
 * non-ranking id skips everything.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using DataCenter;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_rank_reward_info : ProcesserBase<gs2c_rank_reward_info, Processergs2c_rank_reward_info>
    {
        public const int ID = 28008;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            RankingActivityDataBase rankingActivity = SingleInstance<ActivityManager>.instance.GetActivity(m_ProtoObj.id) as RankingActivityDataBase;
            if(rankingActivity != null)
            {
                reward_info reward = null;
                PrizeData prizeData = null;
                for(int i = 0; i < m_ProtoObj.reward_list.Count; i++)
                {
                    reward = m_ProtoObj.reward_list[i];
                    // A null entry in the list is skipped without stopping the loop.
                    if(reward != null)
                    {
                        prizeData = rankingActivity.GetActivityPrizeData(reward.index);
                        // A null or empty name keeps the existing description, and the state
                        // change below runs even when no prize exists at that index.
                        if(prizeData != null && string.IsNullOrEmpty(reward.name) == false)
                        {
                            prizeData.des = reward.name;
                        }
                        switch(reward.state)
                        {
                            case 0:
                                // Every state change here passes false, whereas the lucky
                                // turntable init handler passes true.
                                rankingActivity.RewardStateChange(reward.index, ActivityPrizeState_Type.SCondition, false);
                                break;
                            case 1:
                                rankingActivity.RewardStateChange(reward.index, ActivityPrizeState_Type.RCanGet, false);
                                break;
                            default:
                                rankingActivity.RewardStateChange(reward.index, ActivityPrizeState_Type.SHaveAlreadyGet, false);
                                break;
                        }
                    }
                }
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.ActivityRewardStateChange, rankingActivity.id);
            }
        }
    }
}
