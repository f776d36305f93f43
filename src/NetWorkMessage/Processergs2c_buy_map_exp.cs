/*
 * Handles a successful purchase in the feast activity by stepping the feast data's spend entry
 * forward and notifying the UI with FeastBuy.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_buy_map_exp : ProcesserBase<gs2c_buy_map_exp, Processergs2c_buy_map_exp>
    {
        public const int ID = 31006;

        public Processergs2c_buy_map_exp()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            FeastActivityData _feastActivityData = SingleInstance<ActivityManager>.instance.GetActivity(Activity_Type.Feast) as FeastActivityData;
            if (_feastActivityData != null)
            {
                // The message contents are not read, so each reply advances exactly one step; if
                // no feast activity is registered, the cast gives null and the reply is only
                // logged.
                _feastActivityData.currentSpend = _feastActivityData.currentSpend.next;
                SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.FeastBuy);
            }
        }
    }
}
