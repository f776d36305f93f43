/*
 * Handles the reply to a daily sign-in claim. Code 0 lets SIDM.SignInSuccess record the order,
 * raises SignIn_Result with true and plays the reward sound. Codes 1, 2 and 3 each raise
 * SignIn_Result with false and change nothing else.
 */
namespace NetWorkMessage {
    using UnityCommon.DebugTools;
    using ProtoNetWorkMessage;
    using SingleInstance;

    public class Processergs2c_get_sign_in_award : ProcesserBase<gs2c_get_sign_in_award, Processergs2c_get_sign_in_award>
    {
        public const int ID = 27005;

        public Processergs2c_get_sign_in_award()
        {
        }
        
        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // ret_code is switched as a raw int, and any value outside 0 to 3 raises no event at
            // all, so the UI gets no SignIn_Result for it.
            switch (m_ProtoObj.ret_code)
            {
                // 成功
                case 0:
                    SIDM.instance.SignInSuccess(m_ProtoObj.order);
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SignIn_Result, true);
                    AudioPlayHelper.PlaySFX(4022);
                    break;
                // 已经签到
                case 1:
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SignIn_Result, false);
                    break;
                // 今天天数过大
                case 2:
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SignIn_Result, false);
                    break;
                // 连续签到
                case 3:
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SignIn_Result, false);
                    break;
            }
        }
    }
}
