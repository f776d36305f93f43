/*
 * Applies a collection hall upgrade. Each entry in GuildInfo.m_cjgInfos whose id equals old_id is
 * replaced by a CollecBonusData built from new_id. The league fund is taken from the first element
 * of fund, and Cuild_BookHome_Ref is raised.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class processergs2c_league_lv_cjg : ProcesserBase<gs2c_league_lv_cjg, processergs2c_league_lv_cjg>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_REQ_LEAGUE_COLLECTIONHALL ;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            for (int i = 0; i < SingleInstance<GuildInfo>.instance.m_cjgInfos.Count ; i++)
            {
                // Every matching entry is replaced. If none matches, the list is unchanged and
                // only the fund update and the event follow.
                if (SingleInstance<GuildInfo>.instance.m_cjgInfos[i].id == m_ProtoObj.old_id)
                {
                    CollecBonusData tData = new CollecBonusData(m_ProtoObj.new_id );
                    
                    SingleInstance<GuildInfo>.instance.m_cjgInfos[i] = tData;
                }
            }

            SingleInstance<GuildInfo>.instance.m_fund = m_ProtoObj.fund[0];

            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Cuild_BookHome_Ref );
        }
    }
}
