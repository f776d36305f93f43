/*
 * Builds or refreshes ActivityPrizeDef entries from server prize data. Each prize id is found in
 * ActivityPrizeDefManager, or created and added there. Conditions, limits and params are copied
 * over. The source and award item lists are flattened into strings of "id,num,bind" triples joined
 * by semicolons. The three class-specific award strings are set to empty on every update.
 */
using UnityEngine;
using System.Net.Sockets;
using ProtoNetWorkMessage;
using DataCenter;
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_activity_prize : ProcesserBase<gs2c_activity_prize, Processergs2c_activity_prize>
    {
        public const int ID = 27017;
        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);

            foreach (activity_prize prizeNode in m_ProtoObj.prize)
            {
                ActivityPrizeDef activityPrize = SingleInstance<ActivityPrizeDefManager>.instance.GetDataByID(prizeNode.id);
                if (activityPrize == null)
                {
                    activityPrize = new ActivityPrizeDef();
                    activityPrize.m_id = prizeNode.id;
                    SingleInstance<ActivityPrizeDefManager>.instance.data.Add(activityPrize.m_id, activityPrize);
                }
                if (activityPrize != null)
                {
                    activityPrize.m_condition = prizeNode.condition;
                    activityPrize.m_conditionDes = prizeNode.condition_des;
                    string strPrizeOps = string.Empty;

                    // The source string is replaced only when the message carries source items;
                    // with none, an existing definition keeps its previous m_srcItems.
                    if (prizeNode.srcItems.Count > 0)
                    {
                        for (int i = 0; i < prizeNode.srcItems.Count; i++)
                        {
                            // The first triple has no leading separator, so the items (101,2,1)
                            // and (205,1,0) give "101,2,1;205,1,0".
                            strPrizeOps += string.Format((i == 0) ? "{0},{1},{2}" : ";{0},{1},{2}",
                            prizeNode.srcItems[i].item_id,
                            prizeNode.srcItems[i].item_num,
                            prizeNode.srcItems[i].item_bind);
                        }
                        activityPrize.m_srcItems = strPrizeOps;
                    }

                    // Unlike the source list, the award string is always rewritten, so an empty
                    // award list sets m_awardItems to an empty string.
                    strPrizeOps = string.Empty;
                    for (int i = 0; i < prizeNode.awardItems.Count; i++)
                    {
                        strPrizeOps += string.Format((i == 0) ? "{0},{1},{2}" : ";{0},{1},{2}",
                            prizeNode.awardItems[i].item_id,
                            prizeNode.awardItems[i].item_num,
                            prizeNode.awardItems[i].item_bind);
                    }
                    activityPrize.m_awardItems = strPrizeOps;
                    // These class-specific strings are cleared on every update, so earlier values
                    // in these fields do not survive.
                    activityPrize.m_zhanShiAwardItems = string.Empty;
                    activityPrize.m_faShiAwardItems = string.Empty;
                    activityPrize.m_daoShiAwardItems = string.Empty;

                    activityPrize.m_totalLimit = prizeNode.total_limit;
                    activityPrize.m_totalLimitDes = prizeNode.total_limit_des;
                    activityPrize.m_param1 = prizeNode.param1;
                    activityPrize.m_param2 = prizeNode.param2;
                }
            }
        }
    }
}
