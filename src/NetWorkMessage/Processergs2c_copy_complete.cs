/*
 * Reacts to a copy-complete message according to the current map type, using timers to put off the
 * follow-up UI work.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_copy_complete : ProcesserBase<ProtoNetWorkMessage.gs2c_copy_complete, Processergs2c_copy_complete>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_copy_complete;

        public Processergs2c_copy_complete() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            // A Tower finish runs at once and schedules the success screen after 1.8 s. A
            // TeamTower finish does nothing here. Any other type raises CopyMap_Over after 2 s.
            switch (SceneHelper.s_currentMapType)
            {
                case CommonEnum.Map_Type.Tower:
                    EndlessPurgatoryManager.instance.DekaronSuccess();
                    // The task handle is kept in EndlessPurgatoryManager.delay, so that code can
                    // refer to the pending call later.
                    EndlessPurgatoryManager.instance.delay = TimeTaskManager.instance.AddTask(DelayFunction, 1.8f);
                    break;
                case CommonEnum.Map_Type.TeamTower:
                    break;
                default:
                    TimeTaskManager.instance.AddTask(Over, 2f);
                    break;
            }
        }

        /// <summary>
        /// Runs 1.8 s after a Tower finish. It closes every window, reopens the main UI, shields
        /// all UI, and only then opens the success window.
        /// </summary>
        void DelayFunction(object o)
        {
            UIManager.instance.CloseAllUI();
            UIManager.instance.OpenUI<UIMain>();
            UIRootInstrance.instance.ShieldAllUI(true);
            UIManager.instance.OpenUI<UIPurgatorySuccess>();
        }



        /// <summary>
        /// Timer callback for non-tower maps. The object argument is ignored.
        /// </summary>
        public void Over(object o)
        {
            UIEventManager.instance.OnEvent(UIEventEnum.CopyMap_Over);
        }
    }
}
