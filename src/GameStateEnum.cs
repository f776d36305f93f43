/// <summary>
/// Numbered implicitly, with Logo at 0 and PelvaTra at 8.
/// </summary>
public enum GameStateEnum
{
    Logo,
    Init,
    Login,
    Recent_Server,
    Choice_Server,
    Choice_Role,
    Create_Role,
    Game_Play,
    PelvaTra,
}
