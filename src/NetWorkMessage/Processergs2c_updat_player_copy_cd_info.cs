/*
 * Updates one copy cooldown record through CopyMapManager.Ref, then raises CopyMap_RefreshSelete.
 * It also forwards the same record with UpdatePrerogativeCopy, so listeners receive it as an
 * argument.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_updat_player_copy_cd_info : ProcesserBase<gs2c_updat_player_copy_cd_info, Processergs2c_updat_player_copy_cd_info>
    {
        public const int ID = 	(int)NetMessageGS2C.GS2C_UPDATE_PLAYER_COPY_CD_INFO ;
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            
           
            // Ref runs before both events, so listeners see the updated record in CopyMapManager.
            SingleInstance<CopyMapManager>.instance.Ref(m_ProtoObj.copy_cd_info);

            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.CopyMap_RefreshSelete); 

            //转发
            SingleInstance<UIEventManager>.instance.OnEvent<player_copy_cd_info>(UIEventEnum.UpdatePrerogativeCopy, m_ProtoObj.copy_cd_info); 
           

        }
    }
}
