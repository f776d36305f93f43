/*
 * Second state of a map change: it empties characters and drops, destroys the main character's
 * controller and stops auto actions, then moves to LoadMap on its first update. Releasing it sets
 * loading progress to 0.3.
 */
using Common.Pool.Unity;
using UnityEngine;

namespace Scene
{
    public class  ClearSceneStep : SceneState
    {

        public override void Enter(SceneStateData data)
        {
            //切换地图清空怪物
            SingleInstance.SingleInstance<CharacterManager>.instance.Clear();
            if (SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance != null)
            {
                SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Destroy();
                // CreatMainCharacter waits for a non-null controller, so clearing it here makes
                // that wait hold until the new one exists.
                SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control = null;
            }

            SingleInstance.SingleInstance<RoleAutoAction.AutoRealize>.instance.Work = false;

            //掉落物清除
            SingleInstance.SingleInstance<DropItemManager>.instance.Clear();
        }

        public override void Update(SceneStateData data)
        {
            data.m_fsm.NextState(new LoadMap());
        }

        public override void Release(SceneStateData data)
        {
            data.m_loadingUI.SetPer(0.3f);
        }
    }

}
