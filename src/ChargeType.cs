/// <summary>
/// PayDef.m_type from which on a package exchanges coin.
/// </summary>
public enum ChargeType
{
    Change_Coin_Type = 2,
}
