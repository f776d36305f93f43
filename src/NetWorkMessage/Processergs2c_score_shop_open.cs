/*
 * Handles the score shop open reply by logging it and passing the whole message to
 * IntegralDataMgr.instance.RecaverScoreShopOpen.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_score_shop_open : ProcesserBase<gs2c_score_shop_open, Processergs2c_score_shop_open>
    {
        public const int ID = (int)GameCode.cmd_gs2c_score_shop_open;

        public Processergs2c_score_shop_open()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // This handler opens no panel itself; that is left to this call.
            IntegralDataMgr.instance.RecaverScoreShopOpen(m_ProtoObj);
        }
    }
}
