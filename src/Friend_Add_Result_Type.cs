/// <summary>
/// ret_code of gs2c_add_friend and gs2c_add_friend_by_name; 0 is success, the failures follow their
/// language entries 760001 to 760006.
/// </summary>
public enum Friend_Add_Result_Type
{
    Success = 0,
    CountUpperLimit = 1,
    FriendNotExist = 2,
    FriendNotFound = 3,
    FriendException = 4,
    OtherCountUpperLimit = 5,
    DB = 6,
}
