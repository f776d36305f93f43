/// <summary>
/// Equipment kind (Item.Equipment), as EquipMents.GetEquipMent reads it: 3 clothes, 8 bracelets.
/// </summary>
public enum EquipEnum
{
    FuShi = 3,
    Bangle = 8,
}
