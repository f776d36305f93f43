/// <summary>
/// Detail type (Item.detailtype) of equipment.
/// </summary>
public enum ItemDetailType
{
    TimeRuner = 1,
}
