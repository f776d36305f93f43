/// <summary>
/// Equipment colour tiers for selling, White zero up to Gold four.
/// </summary>
public enum SellDecomType
{
    EquWhite = 0,
    EquGreen,
    EquBlue,
    EquPurple,
    EquGold
}
