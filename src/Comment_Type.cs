/// <summary>
/// result of gs2c_return_comment_link: 0, 1 and 2.
/// </summary>
public enum Comment_Type
{
    WaitComment = 0,
    WaitGetReward = 1,
    YetGetReward = 2,
}
