/// <summary>
/// ret_code of gs2c_respond_add_friend; 0 is success (tested as 0 there), the failures follow their
/// language entries 760001 to 760006.
/// </summary>
public enum Friend_Validate_Result_Type
{
    CountUpperLimit = 1,
    FriendNotExist = 2,
    FriendNotFound = 3,
    FriendException = 4,
    OtherCountUpperLimit = 5,
    DB = 6,
}
