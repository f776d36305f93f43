/*
 * Handles the recharge ranking reply by logging it and passing the whole message to
 * RechargeRankingManager.instance.RefreshRankingList.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_pay_rank_info : ProcesserBase<gs2c_pay_rank_info, Processergs2c_pay_rank_info>
    {
        public const int ID = (int)GameCode.cmd_gs2c_pay_rank_info;

        public Processergs2c_pay_rank_info()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // The list is neither sorted nor filtered here.
            RechargeRankingManager.instance.RefreshRankingList(m_ProtoObj);
        }
    }
}
