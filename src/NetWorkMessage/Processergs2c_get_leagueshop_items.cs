/*
 * Stores the league shop item list and its refresh time in GuildInfo, then raises Guild_Shop_Ref
 * so the shop view reloads from the new data.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_get_leagueshop_items : ProcesserBase<gs2c_get_leagueshop_items, Processergs2c_get_leagueshop_items>
    {
        public const int ID = (int)NetMessageGS2C.GS2C_REQ_LEAGUE_SHOP_ITEMS;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            SingleInstance<GuildInfo>.instance.InitShopInfo(m_ProtoObj );
            // This is set after InitShopInfo and before the event, so listeners read both the new
            // items and the new time.
            SingleInstance<GuildInfo>.instance.m_shopTime = m_ProtoObj.refresh_time;
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Guild_Shop_Ref );

        }
    }
}
