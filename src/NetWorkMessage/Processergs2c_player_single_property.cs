/*
 * Applies a single property update to the local main character. For property type 6 on a
 * player-type control, the current m_HP is compared with the new value before ChangeStates runs.
 * Only an increase sends MainHeadHpInfoChange, with the new value and m_maxHP. ChangeStates is
 * then called with true.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_player_single_property : ProcesserBase<gs2c_player_single_property, Processergs2c_player_single_property>
    {
        public new const int ID = 12010;
        public Processergs2c_player_single_property()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            // The MainCharacter instance or its m_control may be null, and the handler tests both
            // before reading them.
            if (MonoSingleInstanceNoCreate<MainCharacter>.instance != null && MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control != null && MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_objType.Equals(OBJECT_TYPE.NTYPE_PLAYER))
            {
                if (m_ProtoObj.type.Equals(6))
                {
                    // m_HP is read before ChangeStates runs. With m_HP 80, a value of 100 fires
                    // the event, while 60 does not.
                    if (MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_HP < (int)m_ProtoObj.value)
                    {
                        SingleInstance<UIEventManager>.instance.OnEvent<int, int>(UIEventEnum.MainHeadHpInfoChange, (int)m_ProtoObj.value, MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_maxHP);
                    }
                }
            }
            // ChangeStates is called for every property type, with true. The remote-character
            // handler passes false.
            if (MonoSingleInstanceNoCreate<MainCharacter>.instance != null && MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control != null)
                MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.ChangeStates(m_ProtoObj.type, m_ProtoObj.value, true);
        }
    }
}
