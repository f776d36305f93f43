/*
 * Starts a map change at a transport point when ret equals HM_SUCCESSED. It marks the map data as
 * changing and stores the target map id and arrival position, then calls
 * SceneHelper.ChangeSceneByPort. Any other result is only logged.
 */
using UnityEngine;
using UnityCommon.DebugTools;
using NetWorkMessage;
using SingleInstance;
using ProtoNetWorkMessage;
using UnityCommon.NetWorkMessage.Processer;

namespace NetWorkMessage
{
    public class Processergs2c_pre_changemap_at_transport : ProcesserBase<gs2c_pre_changemap_at_transport, Processergs2c_pre_changemap_at_transport>
    {
        public const int ID = 	(int)NetMessageGS2C.GS2C_PRE_CHANGEMAP_AT_TRANSPORT ;
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.ZentaDor, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            if (m_ProtoObj.ret == (int)ResultCode.HM_SUCCESSED)
            {
                // All three fields are written before ChangeSceneByPort is called, so the target
                // is in place when the scene change starts.
                SingleInstance<GameGlobalData>.instance.mapData.m_isChangingMap = true;
                SingleInstance<GameGlobalData>.instance.mapData.m_mapID = m_ProtoObj.map_data_id;
                SingleInstance<GameGlobalData>.instance.mapData.m_nextPos = Vector3SCChange.S2C(m_ProtoObj.x, m_ProtoObj.y, m_ProtoObj.z );
                SceneHelper.ChangeSceneByPort();
            }
        }
    }
}
