/// <summary>
/// Player variant Weixin_guanzhu: 0 not followed, 2 gift taken (as FistPayPrizeState_Type; 1, the gift
/// can be taken, is never named).
/// </summary>
public enum FollowWeChatState_Type
{
    Cant = 0,
    Yet = 2,
}
