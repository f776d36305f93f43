/*
 * Handles a newly named voice host, and only when ret_code is 0. If host_name equals the main
 * character's name, the local player joins as host and the button shows Main. Otherwise a chat
 * message naming the new host is posted. After that, if the room is in Listener mode, the button
 * is recomputed from state.
 */
using UnityEngine;
using ProtoBuf;
using ProtoNetWorkMessage;
using SingleInstance;
using UnityCommon.DebugTools;
namespace NetWorkMessage
{
    public class Processergs2c_obtain_voice_host : ProcesserBase<gs2c_obtain_voice_host, Processergs2c_obtain_voice_host>
    {
        public const int ID = 15104;

        public Processergs2c_obtain_voice_host()
        {

        }
        public override void process()
        {

            if (m_ProtoObj.ret_code == 0)
            {
                // If the names differ, localized text 906507 is formatted with host_name as its
                // first argument and sent as a NewMessage event.
                if (string.Equals(m_ProtoObj.host_name, MonoSingleInstanceNoCreate<MainCharacter>.instance.m_control.m_info.m_name))
                {
                    //跟抢主播人一样 加入房间 并设置麦位为主播
                    MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.JoinRoomByMainer();
                    MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.ChangeButtonVoiceState(VoiceChatInterface.VoiceButtonState.Main);
                }
                else
                {
                    //主播改变了
                    SingleInstance<UIEventManager>.instance.OnEvent<string>(UIEventEnum.NewMessage, string.Format(Helpers.Language(906507), m_ProtoObj.host_name));
                }

                // This check comes after the join above, so the room state read here is whatever
                // JoinRoomByMainer left behind.
                if (MonoSingleInstanceDontDestroy<VoiceChatInterface>.instance.m_eRoomState == VoiceChatInterface.VoiceRoomState.Listener)
                {
                    // A state of 1 sets Can and any other value sets Cant, which can overwrite the
                    // Main state set just before.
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
}
