/*
 * Reacts to the voice host being cancelled, but only when ret_code is 0. If host_name matches the
 * main character's name, the player rejoins the room as a listener. In both the match and no-match
 * cases the voice button is set to Can.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_cancel_voice_host : ProcesserBase<gs2c_cancel_voice_host, Processergs2c_cancel_voice_host>
    {
        public const int ID = 15106;

        public Processergs2c_cancel_voice_host()
        {

        }
        public override void process()
        {
            if (m_ProtoObj.ret_code == 0)
            {
                // string.Equals compares the two names ordinally and counts two nulls as equal.
                if (string.Equals(m_ProtoObj.host_name, MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_name))
                {
                    MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.JoinRoomByListener();
                    MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.ChangeButtonVoiceState(VoiceChatInterface.VoiceButtonState.Can);
                }
                else
                {
                    MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.ChangeButtonVoiceState(VoiceChatInterface.VoiceButtonState.Can);
                }
            }
        }
    }
}
