/*
 * Drives one map change. Awake builds the scene state machine at OpenLoading, keeps the object
 * across scene loads and raises SceneChange. Update ticks the machine every frame, and FixedUpdate
 * destroys this component once m_operationOver is set. The value given to CreateMapType picks the
 * server message sent near the end.
 */
using UnityEngine;

namespace Scene
{
    class ChangeMap : MonoBehaviour
    {
        SceneFSM m_fsm;

        public SceneStateData  m_data;

        void Awake()
        {
            m_fsm = new SceneFSM();
            m_data = new SceneStateData();
            m_data.m_fsm = m_fsm;
            m_data.m_fsm.NextState(new OpenLoading());
            DontDestroyOnLoad(this);
            SingleInstance.SingleInstance<SceneEventManager>.instance.OnEvent(SceneEventEnum.SceneChange);
        }
        void Update()
        {
            m_fsm.Update(m_data);
        }

        void FixedUpdate()
        {
            if(m_data.m_operationOver)
                Destroy(this);
        }
        public void CreateMapType(ChangeMapTypeEnum e)
        {
            m_data.m_changeMapType = e;
        }

    }
}
