/*
 * Shows why the server kicked the player out, and raises Return_Login once the hint is confirmed.
 */
using SingleInstance;
using GameSpace;

namespace NetWorkMessage
{
    public class Processergs2c_kick_out : ProcesserBase<ProtoNetWorkMessage.gs2c_kick_out, Processergs2c_kick_out>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_kick_out;

        public Processergs2c_kick_out() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());

            string hintStr = string.Empty;
            // Types 1, 2 and 4 have fixed texts. Any other type, 3 among them, puts the raw number
            // into the format text 760041.
            switch (m_ProtoObj.type)
            {
                case 1: hintStr = Helpers.Language(760038); break;
                case 2: hintStr = Helpers.Language(760039); break;
                case 4: hintStr = Helpers.Language(760040); break;
                default: hintStr = string.Format(Helpers.Language(760041), m_ProtoObj.type); break;
            }

            // The player's only choice is to confirm. Confirming raises Return_Login instead of
            // just closing the hint.
            UIManager.instance.OpenUI<UICommonHint>().SetHint(HintType.YES, hintStr, Helpers.Language(70001), () => { GameEventManager.instance.OnEvent(GameEventEnum.Return_Login); });
        }
    }
}
