/// <summary>
/// Ids are numbered implicitly from 0, so inserting a member renumbers every later one.
/// </summary>
public enum GameEventEnum
{
    Input_Click,
    Return_Login,
    VoiceMessageSend,
    TimeSDK_Back,
    See_Wings,
    Auto_Attack,
    Use_Skill,
    Team_Create,
    Team_Dismiss,
    Team_Info,
    Npc_Click,
    JoinVoiceRoom,
    LeaveVoiceRoom,
    VoiceButtonStateChange,
}
