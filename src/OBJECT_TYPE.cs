/// <summary>
/// Object kinds one to four: player, monster, NPC, pet.
/// </summary>
public enum OBJECT_TYPE
{
    NTYPE_PLAYER = 1,
    NTYPE_MONSTER = 2,
    NTYPE_NPC = 3,
	NTYPE_PET = 4,
}
