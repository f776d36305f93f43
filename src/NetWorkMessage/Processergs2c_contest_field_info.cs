/*
 * Copies the kung-fu contest's kill score, kill count and kill rank from the message into the
 * KungFu activity data, then raises KungFuOpen with that same data object.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_contest_field_info : ProcesserBase<gs2c_contest_field_info, Processergs2c_contest_field_info>
    {
        public const int ID = 31007;

        public Processergs2c_contest_field_info()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            KungFuActivityData _kongFuActivityData = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.KungFu) as KungFuActivityData;
            // The cast yields null when no KungFu activity exists or it has another type; in that
            // case the message is only logged and no event fires.
            if (_kongFuActivityData != null)
            {
                _kongFuActivityData.score = m_ProtoObj.kill_score;
                _kongFuActivityData.killNumber = m_ProtoObj.kill_num;
                _kongFuActivityData.ranking = m_ProtoObj.kill_rank;
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.KungFuOpen, _kongFuActivityData);
            }
        }
    }
}
