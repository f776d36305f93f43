/*
 * Updates the voice button from the host state, but only while the local voice room state is
 * Listener. In any other room state the message has no effect.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_get_voice_host_state : ProcesserBase<gs2c_get_voice_host_state, Processergs2c_get_voice_host_state>
    {
        public const int ID = 15102;

        public Processergs2c_get_voice_host_state()
        {

        }
        public override void process()
        {
            if (MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.m_eRoomState == VoiceChatInterface.VoiceRoomState.Listener)
            {
                // A state of 1 sets the button to Can, and any other value, for example 0, sets it
                // to Cant.
                if (m_ProtoObj.state == 1)
                {
                    MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.ChangeButtonVoiceState(VoiceChatInterface.VoiceButtonState.Can);
                }
                else
                {
                    MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.ChangeButtonVoiceState(VoiceChatInterface.VoiceButtonState.Cant);
                }
            }
        }
    }
}
