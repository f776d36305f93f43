/*
 * Handles a consecutive sign-in reward: SIDM.SerialSignInSuccess gets the order value first, and
 * only then is SerialSignIn_Result raised with that same order, so listeners run after SIDM has
 * handled it.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_continue_sign_in_award : ProcesserBase<gs2c_continue_sign_in_award, Processergs2c_continue_sign_in_award>
    {
        public const int ID = 27007;

        public Processergs2c_continue_sign_in_award()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            SIDM.instance.SerialSignInSuccess(m_ProtoObj.order);
            SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SerialSignIn_Result, m_ProtoObj.order);
        }
    }
}
