/// <summary>
/// VIPHelper.SetFirstPayAward casts 0 (not paid), 1 (paid, prize not taken) and 2 (prize taken).
/// </summary>
public enum FistPayPrizeState_Type
{
    Cant = 0,
    Can = 1,
    Yet = 2,
}
