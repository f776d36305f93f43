/// <summary>
/// Option button with no behaviour of its own; all state and handling come from FriendOption.
/// </summary>
public class Enemy : FriendOption
{
}
