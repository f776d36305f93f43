/*
 * Handles a sign-in reset from the server: type 1 calls SIDM.ResetByDay and type 2 calls
 * SIDM.ResetByMonth, and each is followed by SignIn_Init so the sign-in UI is reinitialized after
 * the reset.
 */
namespace NetWorkMessage
{
    using ProtoNetWorkMessage;
    using SingleInstance;
    using UnityCommon.DebugTools;

    public class Processergs2c_reset_sign_in_award : ProcesserBase<gs2c_reset_sign_in_award, Processergs2c_reset_sign_in_award>
    {
        public const int ID = 27006;

        public Processergs2c_reset_sign_in_award()
        {
        }

        public override void process()
        {
            DebugHelper.Log(DebugTypeEnum.Activity, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString(), true);
            // Any other type value is only logged, with neither a reset nor an event.
            switch (m_ProtoObj.type)
            {
                case 1:
                    SIDM.instance.ResetByDay();
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SignIn_Init);
                    break;
                case 2:
                    SIDM.instance.ResetByMonth();
                    SingleInstance<UIEventManager>.instance.OnEvent(UIEventEnum.SignIn_Init);
                    break;
            }
        }
    }
}
