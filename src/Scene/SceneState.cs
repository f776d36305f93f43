/*
 * Shared data handed to every scene state (loading UI, main character, state machine, camera, map
 * data and change-map type), plus the abstract base class those states derive from.
 */
using UnityEngine;
using UnityCommon;

namespace Scene
{
    public class SceneStateData
    {
        public UILoading m_loadingUI;           //loading界面引用
        public MainCharacter m_mainCharacter;   //角色引用
        public SceneFSM m_fsm;                  //状态机引用
        public bool m_operationOver;            //是否操作区可用
        public CameraFollow m_camera;           //镜头引用
        public XmlConfigMap m_mapData;          //地图数据

        public ChangeMapTypeEnum m_changeMapType;      //切换地图方式
    }

    public abstract class SceneState:IState<SceneStateData>
    {
        protected SceneState()
        { 
        
        }
    }
}
