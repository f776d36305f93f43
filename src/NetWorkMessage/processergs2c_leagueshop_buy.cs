/*
 * Applies a league shop purchase. left_num is written into m_limit of each shop entry whose m_id
 * equals shop_id, the player's devote becomes left_devote, and Guild_Shop_Ref redraws the shop.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class processergs2c_leagueshop_buy : ProcesserBase<gs2c_leagueshop_buy, processergs2c_leagueshop_buy>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_BUY_CCC_ITEM;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            for (int i = 0; i < SingleInstance<GuildInfo>.instance.m_guildShop.Count ; i++)
            {
                // Every entry with a matching m_id is updated. If none matches, only the devote
                // value and the event change.
                if (SingleInstance<GuildInfo>.instance.m_guildShop[i].m_id == m_ProtoObj.shop_id)
                {
                    SingleInstance<GuildInfo>.instance.m_guildShop[i].m_limit = m_ProtoObj.left_num;
                }
            }

            SingleInstance<GuildInfo>.instance.m_roleDevote = m_ProtoObj.left_devote;

            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Shop_Ref );
        }
    }
}
