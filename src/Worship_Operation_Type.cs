/// <summary>
/// Sent as the worship operation_type.
/// </summary>
public enum Worship_Operation_Type
{
    Flower = 1,
    RottenEgg = 2,
    Coin = 3,
    Gold = 4,
}
