/*
 * Applies a wing training result. For the two level-up types, the new wing value is written to
 * both the global player data and the main character's info, the wing is rebuilt, and level-up and
 * activity checks are triggered. Every type then stores the training progress value and raises the
 * refresh and reminder events.
 */
using UnityEngine;
using lcc;
using ProtoNetWorkMessage;
using DebugHelper = UnityCommon.DebugTools.DebugHelper;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_wing_train : ProcesserBase<gs2c_wing_train, Processergs2c_wing_train>
    {
        public const int ID = 17026;

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // OneKeyLevelUp and LevelUp share one branch; ChangeStage and unlisted values skip it.
            switch ((WingTrainType)m_ProtoObj.type)
            {
                case WingTrainType.OneKeyLevelUp:
                case WingTrainType.LevelUp:
                    // The wing value is kept in GameGlobalData and on the main character
                    // separately, so both copies are set before CreateWing runs.
                    SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_info.m_wings = m_ProtoObj.wing;
                    SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_wings = m_ProtoObj.wing;
                    SingleInstance.MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.CreateWing();
                    SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Wing_LevelUp);
                    SingleInstance.SingleInstance<ActivityManager>.instance.CheckByWing(m_ProtoObj.wing);

                    break;
                case WingTrainType.ChangeStage:
                    break;
            }
            // Runs for every type, including ChangeStage and unlisted values.
            SingleInstance.SingleInstance<GameGlobalData>.instance.playerData.m_wingLevelValue = m_ProtoObj.value;
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.Refresh_Wing);
            SingleInstance.SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.WingReminder);

        }
    }
}
