/*
 * Handles entering the feast map: stores the message's exp and coin on the feast activity data,
 * applies the double multiplier through Set, then raises FeastOpen with the data.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_enter_map_activity : ProcesserBase<gs2c_enter_map_activity, Processergs2c_enter_map_activity>
    {
        public const int ID = 31004;

        public Processergs2c_enter_map_activity()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            FeastActivityData _feastActivityData = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Feast) as FeastActivityData;
            if (_feastActivityData != null)
            {
                _feastActivityData.exp = m_ProtoObj.exp;
                _feastActivityData.gold = m_ProtoObj.coin;
                // A double value of 0 is passed as 1, so Set never receives zero; for example,
                // double 0 gives Set(1) and double 2 gives Set(2). The @ only escapes the keyword
                // used as a field name.
                _feastActivityData.Set((m_ProtoObj.@double == 0 ? 1 : m_ProtoObj.@double));
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FeastOpen, _feastActivityData);
            }
        }
    }
}
