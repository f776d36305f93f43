/// <summary>
/// Where an equipment sits, sent as the index of the baptize messages: 1 bag, 2 worn (as EquipRecostLeft).
/// </summary>
public enum EquipMentPackage
{
    package = 1,
    equip = 2,
}
