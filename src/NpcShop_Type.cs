/// <summary>
/// Shop actions numbered from one: Buy, then Resolve, then Sell.
/// </summary>
public enum NpcShop_Type
{
    Shop_Buy=1,
    Shop_Resolve,
    Shop_Sell
}
