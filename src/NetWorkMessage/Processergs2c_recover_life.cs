/*
 * Handles the server's reply to a revive request. ret_code 0 revives the main character. Codes 1
 * and 2 show a confirm hint, each with its own language text, and the button only closes that
 * hint. Any other code does nothing.
 */
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;

namespace NetWorkMessage
{
    public class Processergs2c_recover_life : ProcesserBase<gs2c_recover_life, Processergs2c_recover_life>
    {
        public new const int ID = 12024;
        public Processergs2c_recover_life()
        {
        }

        override public void process()
        {
            DebugHelper.Log(DebugTypeEnum.NetWork, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            switch (m_ProtoObj.ret_code)
            {
                case 0:
                    // This dereferences MonoSingleInstanceNoCreate<MainCharacter>.instance and its
                    // m_control directly.
                    MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.Alive();
                    break;
                case 1:
                    // OpenUI returns the panel, so SetHint is chained on it. The callback closes
                    // the same UICommonHint type.
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_Confirm, SingleInstance<Helpers>.instance.GetLanguageString(950028), SingleInstance<Helpers>.instance.GetLanguageString(70001), new System.Action(() => { SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); }));
                    break;
                case 2:
                    // This matches code 1 except for the message text ID. The button text 70001 is
                    // shared.
                    SingleInstance<UIManager>.instance.OpenUI<UICommonHint>(PanelShowStyle.Nomal).SetHint(HintType.Hint_Confirm, SingleInstance<Helpers>.instance.GetLanguageString(950029), SingleInstance<Helpers>.instance.GetLanguageString(70001), new System.Action(() => { SingleInstance<UIManager>.instance.CloseUI<UICommonHint>(PanelShowStyle.Nomal); }));
                    break;
            }
        }
    }
}
