/*
 * Loads everything for the map in GameGlobalData's mapData.m_mapID. Enter resolves the Unity scene
 * name, records the map type, parses the map's XML config into data.m_mapData for later states,
 * sets the scene size and asks SceneLoader to load the scene. LoadComplete sets the flag Update
 * waits for before moving to CreatMainCharacter. Releasing reports 0.5.
 */
using Common.ResleaseManager;
using UnityCommon.DebugTools;
using UnityEngine;
using UnityCommon;
using SingleInstance;

//读取地图一切数据
namespace Scene
{
    class LoadMap : SceneState
    {
        public override void Enter(SceneStateData data)
        {
            string sceneName = SingleInstance.SingleInstance<SceneGroup>.instance.Get(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
            // An empty name from SceneGroup falls back to a fixed default scene.
            if (sceneName == string.Empty)
            {
                sceneName = "XSC-1001";
            }

            MapDef mapDef = SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
            if (mapDef == null) DebugHelper.LogError(DebugTypeEnum.DEFAULT, string.Format("map id {0} is not find in mapdef",SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID),true);
            // The error is only logged; a missing map definition leaves the map without a type.
            SceneHelper.s_currentMapType = mapDef != null ? (CommonEnum.Map_Type)mapDef.m_type : CommonEnum.Map_Type.Map_Type_None;

            SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapData = new XmlConfigMap();
            // The config path is the map id under Xml/, so map 1001 reads Xml/1001.
            SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapData.LoadFile("Xml/" + SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID.ToString());
            data.m_mapData = SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapData;

            MapconfigDef def = SingleInstance.SingleInstance<MapconfigDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
            // Without a size row, the previous map's height and width stay in place.
            if(def != null)
            {
                SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.SceneHeight  = (int)def.m_mapHight;
                SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.SceneWidth = (int) def.m_mapWidth;
            }

            // LoadComplete is the callback, and isOver stays false until it runs.
            SingleInstance.MonoSingleInstanceDontDestroy<SceneLoader>.instance.LoadScene(sceneName, LoadComplete);
            
            SingleInstance.SingleInstance<EffectManager>.instance.Remove();

            SingleInstance.SingleInstance<Common.Pool.Unity.PoolManager>.instance.Clear();
        }
        private bool isOver = false;
        public override void Update(SceneStateData data)
        {
            if (isOver)
                data.m_fsm.NextState(new CreatMainCharacter());
        }

        public override void Release(SceneStateData data)
        {
            data.m_loadingUI.SetPer(0.5f);

        }

        public void LoadComplete()
        {
            SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.LoadMapOver);
            // Update checks this flag, so the state change happens on the frame after the
            // callback.
            isOver = true;

            //在load地图之后创建副本，以免副本内容信息 丢失
            MapDef mapDef = SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
            if (mapDef != null)
            {
                if (mapDef.m_type == 2 || mapDef.m_type == 7 || mapDef.m_type == 4)
                {
                    SingleInstance.SingleInstance<CopyMapManager>.instance.InitCurCopyMap(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
                }
            }
            if(mapDef!=null && mapDef.m_type == 5)
            {
                SingleInstance.SingleInstance<CopyMapManager>.instance.InitCurCopyMap(SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_mapID);
            }
        }
    }
}
