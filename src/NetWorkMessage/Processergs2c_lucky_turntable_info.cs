/*
 * Passes the turntable info message to the Turntable activity's SetInfo. If ActivityManager has no
 * Turntable activity, or it is not a TurntableActivityData, the cast gives null and the message is
 * only logged; no UI event is raised either way.
 */
namespace NetWorkMessage 
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_lucky_turntable_info : ProcesserBase<gs2c_lucky_turntable_info, Processergs2c_lucky_turntable_info> 
    {
        public const int ID = 27010;

        public Processergs2c_lucky_turntable_info() 
        {
        }
        
        public override void process() 
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            TurntableActivityData _activity = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Turntable) as TurntableActivityData;
            if (_activity != null) _activity.SetInfo(m_ProtoObj);
        }
    }
}
