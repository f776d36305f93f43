/*
 * Handles a rescue message only when the locally saved CampKill flag is set.
 */
using SingleInstance;

namespace NetWorkMessage
{
    public class Processergs2c_chat_rescue : ProcesserBase<ProtoNetWorkMessage.gs2c_chat_rescue, Processergs2c_chat_rescue>
    {
        public const int ID = (int)ProtoNetWorkMessage.GameCode.cmd_gs2c_chat_rescue;

        public Processergs2c_chat_rescue() { }


        public override void process()
        {
            UnityCommon.DebugTools.DebugHelper.Log(UnityCommon.DebugTools.DebugTypeEnum.money, m_ProtoObj.GetType().Name + " : " + m_ProtoObj.ToString());
            // When the flag is off, the message is logged and then dropped; nothing is queued.
            if (LocallySaveFile.instance.CampKill)
            {
                // The message is stored before the tips window opens.
                CampKillData.instance.Add(m_ProtoObj);
                UIManager.instance.OpenUI<UICampKillTips>();
            }
        }
    }
}
