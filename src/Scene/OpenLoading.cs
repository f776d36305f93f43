/*
 * First state of a map change: it swaps the main UI for the loading screen and ends a fly guide if
 * one is active. The later states report progress through the loading screen's handle. It moves to
 * ClearSceneStep on its first update, and releasing reports 0.1.
 */
using UnityEngine;
using UnityCommon;

namespace Scene
{
    public class OpenLoading : SceneState
    {
        public override void Enter(SceneStateData data)
        {
            //打开Loading 预制文件
            if (SingleInstance.SingleInstance<UIManager>.instance.GetUI<UIMain>() != null)
            {
                SingleInstance.SingleInstance<UIManager>.instance.CloseUI<UIMain>(PanelShowStyle.Nomal);
            }
            data.m_loadingUI = SingleInstance.SingleInstance<UIManager>.instance.OpenUI<UILoading>(PanelShowStyle.Nomal);

            //飞向NPC切换地图 清除任务
            if (UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.IsFlyGuideTager)
            {
                UnityCommon.SingleInstance.SingleInstance<UGuideData>.instance.OverGuide();
            }
        }

        public override void Update(SceneStateData data)
        {
            data.m_fsm.NextState(new ClearSceneStep());
        }

        public override void Release(SceneStateData data)
        {
            data.m_loadingUI.SetPer(0.1f);
        }
    }
}
