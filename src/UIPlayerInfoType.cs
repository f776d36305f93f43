/// <summary>
/// Sent with MainPlayerEquipChange, whose listener (characterLeft.EquipChange) reads it as the equip
/// slot to refresh: the medal slot, EquipPart.Medal.
/// </summary>
public enum UIPlayerInfoType
{
    EquipProperty = 11,
}
