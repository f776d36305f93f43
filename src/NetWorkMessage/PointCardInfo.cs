namespace NetWorkMessage
{
    using System;
    using UnityCommon.DebugTools;
    using ProtoNetWorkMessage;
    using SingleInstance;

    /// <summary>
    /// Applies time card info to the month and year card activities, then rechecks special unlocks.
    /// </summary>
    public class PointCardInfo
    {
        public PointCardInfo()
        {
        }

		public static void Process(gs2c_time_card_info m_ProtoObj) {
            PointCardActivityDataBase _Point = null;
            int i = 0;
            for (i = 0; i < m_ProtoObj.time_card_infos.Count; i++) {
                // Types 101 and 102 both update the month card and type 103 updates the year card.
                // SetInfo receives the type so it can tell 101 from 102.
                switch (m_ProtoObj.time_card_infos[i].type) {
                    case 101:
                        _Point = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
                        break;
                    case 102:
                        _Point = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.MonthCard) as PointCardActivityDataBase;
                        break;
                    case 103:
                        _Point = SingleInstance.SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.YearCard) as PointCardActivityDataBase;
                        break;
                }

                if (_Point != null) {
                    _Point.SetInfo(m_ProtoObj.time_card_infos[i].type, m_ProtoObj.time_card_infos[i].left_day);
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.PointCardChange, m_ProtoObj.time_card_infos[i].type);
                }
            }

            // This runs after every card is applied, so the unlock check sees the new days left. A
            // non-zero result is raised as an unlock event.
            int _signIn = SingleInstance<UnlockFunctionManager>.instance.CheckSpecialUnlock();
            if (!_signIn.Equals(0))
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.UnLock_Function,_signIn);

		}
	}
	
    // Second copy, left out of the build: 27013 is all_daily_goal_info's ID; the copy in Processergs2c_time_card_info.cs (21011) is built.
#if false
    public class Processergs2c_time_card_info : ProcesserBase<gs2c_time_card_info, Processergs2c_time_card_info>
    {
        public const int ID = 27013;

        public Processergs2c_time_card_info()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // All the work is done in PointCardInfo.Process, which is static and takes the message
            // directly.
            PointCardInfo.Process(m_ProtoObj);			
        }
    }
#endif
}
