/*
 * Uses the map data that LoadMap stored to set up portals. The portal config goes to MapClick for
 * trigger tests, and each portal gets a pooled label with its destination map's name at the
 * portal's position. It then moves to MapChangeOverSendMessage, and releasing reports 0.8.
 */
using Common.Pool.Unity;
using UnityEngine;

namespace Scene
{
    public class CreateMapThing : SceneState
    {
        public override void Enter(SceneStateData data)
        {
            //传送准备阶段地图数据已经解析完毕
            PortalXmlConfig config = data.m_mapData.Get<PortalXmlConfig>();
            if (config != null)
            {
                SingleInstance.MonoSingleInstance<MapClick>.instance.CreatePorClickPos(config);
            }
            else
            {
                // Without a portal config no labels are made, but Update still advances to the
                // next state.
                return;
            }
            foreach (var val in config.m_data.Values)
            {
                int id = val.id;
                TransdoorsDef t_data = SingleInstance.SingleInstance<TransdoorsDefManager>.instance.GetDataByID(id);
                MapDef c_data = SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(t_data.m_desMapId);
                UIPortal portal = SingleInstance.SingleInstance<PoolManager>.instance.Spawn<UIPortal>("UIProtal");
                portal.SetLabel(SingleInstance.SingleInstance<Helpers>.instance.GetLanguageString(c_data.m_mapName), val.position);
            }
        }

        public override void Update(SceneStateData data)
        {
            data.m_fsm.NextState(new MapChangeOverSendMessage());
        }

        public override void Release(SceneStateData data)
        {
            data.m_loadingUI.SetPer(0.8f);
        }
    }
}
