/*
 * Only logs the message. The ID constant binds this handler to GS2C_NEED_BUY_COPY_MAP_CD, but
 * process changes no game state and raises no event.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_need_buy_copy_map_cd : ProcesserBase<gs2c_need_buy_copy_map_cd, Processergs2c_need_buy_copy_map_cd>
    {
        public const int ID = 	(int)NetMessageGS2C.GS2C_NEED_BUY_COPY_MAP_CD ;
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
        }
    }
}
