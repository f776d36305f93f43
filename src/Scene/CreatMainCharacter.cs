/*
 * Creates the main character for the new map and waits until it is ready. Enter applies any
 * pending target position, builds the controller and the MainCharacter component, and starts skill
 * resource loading the first time only. Update moves to CreatFollowCamera once Over has fired and
 * the controller exists. Releasing reports 0.6.
 */
using Common.Pool.Unity;
using UnityCommon.ResLoader;
using UnityEngine;
using UnityCommon;

namespace Scene
{
    public class CreatMainCharacter : SceneState
    {
        public override void Enter(SceneStateData data)
        {
            //寻路时确定坐标 不用判断是否跳转地图.因为有时候会跳转后再跳转 导致不是要地图跳转时创建人物
            if (SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_nextPos != Vector3.zero
                && SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_isChangingMap
                )
            {
                // A zero next position means none is pending; it is consumed here so a later
                // change does not reuse it.
                SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_pos = SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_nextPos;
                SingleInstance.SingleInstance<GameGlobalData>.instance.mapData.m_nextPos = Vector3.zero;
            }

            //使用人物创建器创建人物
            ResourceSystem.DelResource();
            MainCharacterController playerControl = GameUnitCreater.CreateGameUnit<MainCharacterController>();
           
            data.m_mainCharacter = playerControl.gameObject.AddComponent<MainCharacter>();
            //skill resource init
            if (!SingleInstance.SingleInstance<InitSkillResource>.instance.Init)
            {
                SingleInstance.SingleInstance<InitSkillResource>.instance.LoadResource();
                // On the first load, Over fires through the task manager after 2.0 seconds; later
                // changes call it straight away.
                SingleInstance.SingleInstance<TimeTaskManager>.instance.AddTask(Over, 2.0f, null);
            }
            else
            {
                Over(null);
            }
        }
        /// <summary>
        /// Each map change builds a new state instance, so this flag starts false.
        /// </summary>
        bool m_over = false;
        public override void Update(SceneStateData data)
        {
            if (m_over && SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control != null)
                data.m_fsm.NextState(new CreatFollowCamera());

        }

        public override void Release(SceneStateData data)
        {
            data.m_loadingUI.SetPer(0.6f);
        }

        void Over(object o)
        {
            m_over = true;
        }
    }
}
