/// <summary>
/// State of one prize of an activity. RechargeRankingActivityData casts 0 for a ranking inside the prize
/// range (claimable) and 1 otherwise; prize lists sort by this value, claimable first, claimed last.
/// The ranking handlers name the same three states SCondition, RCanGet and SHaveAlreadyGet, and their
/// prizes are shown by the item views that switch on Not, Can and Yet.
/// </summary>
public enum ActivityPrizeState_Type
{
    Can = 0,
    Not = 1,
    Yet = 2,
    SCondition = Not,
    RCanGet = Can,
    SHaveAlreadyGet = Yet,
}
