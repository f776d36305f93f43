/// <summary>
/// Daily activity sprite indices: two list-button states, two button colours.
/// </summary>
public enum UIDailyActivitySprite
{
    ListButtonNormal = 0,
    ListButtonDisabled = 1,
    ButtonRed = 2,
    ButtonGreen = 3
}
