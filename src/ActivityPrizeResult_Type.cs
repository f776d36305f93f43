/// <summary>
/// ret_code of gs2c_get_active_award.
/// </summary>
public enum ActivityPrizeResult_Type
{
    Sucess = 0,
    OrderError = 1,
    ReceiveError = 2,
    LevelError = 3,
}
