/*
 * On a successful pre-enter reply, closes UICopy and looks up the copy's config. It stores the
 * config's map id, the copy id and the player's converted position, then calls
 * SceneHelper.ChangeSceneByEnterCopyMap. Any other ret value is only logged.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_pre_enter_copy_map : ProcesserBase<gs2c_pre_enter_copy_map, Processergs2c_pre_enter_copy_map>
    {
        public const int ID = 	(int)NetMessageGS2C.GS2C_PRE_ENTER_COPY_MAP ;
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            if (m_ProtoObj.ret == (int)ResultCode.HM_SUCCESSED )
            {

                SingleInstance<UIManager>.instance.CloseUI<UICopy>(PanelShowStyle.Nomal);

                // The map id comes from the Copy_infoDef found for copy_id, not from the message,
                // while copy_id itself is kept in m_copyMapConfigID.
                Copy_infoDef tData = SingleInstance<Copy_infoDefManager>.instance.GetDataByID(m_ProtoObj.copy_id);

                SingleInstance<GameGlobalData>.instance.mapData.m_mapID = tData.m_mapID;
                SingleInstance<GameGlobalData>.instance.mapData.m_copyMapConfigID = m_ProtoObj.copy_id;
                SingleInstance<GameGlobalData>.instance.playerData.m_info.m_pos = Vector3SCChange.S2C(m_ProtoObj.x, m_ProtoObj.y, m_ProtoObj.z );

                SceneHelper.ChangeSceneByEnterCopyMap();
            }

            
           
        }
    }
}
