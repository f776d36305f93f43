/// <summary>
/// Tab of the friend panel. None is 0: Friend adds default(Friend_Option_Type) rows as the placeholder
/// row that FriendItem shows for None.
/// </summary>
public enum Friend_Option_Type
{
    None = 0,
    Friend = 1,
    Validate = 2,
    Nearby = 3,
    Enemy = 4,
    Recent = 5,
}
