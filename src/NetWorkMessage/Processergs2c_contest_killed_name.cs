/*
 * Stores the kill_name field of the kung-fu contest message as the KungFu activity data's name.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_contest_killed_name : ProcesserBase<gs2c_contest_killed_name, Processergs2c_contest_killed_name>
    {
        public const int ID = 31008;

        public Processergs2c_contest_killed_name()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            KungFuActivityData _kongFuActivityData = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.KungFu) as KungFuActivityData;
            // No UI event is raised here, so the name reaches the UI only through later reads of
            // the activity data; a missing KungFu activity drops it.
            if (_kongFuActivityData != null)
            {
                _kongFuActivityData.name = m_ProtoObj.kill_name;
            }
        }
    }
}
