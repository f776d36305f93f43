/// <summary>
/// NPC service kinds, implicitly numbered from zero with NONE first; the trailing Length equals
/// twenty-eight, the count of entries before it, so new services belong above it.
/// </summary>
public enum NpcServices_Type
{
    NONE,
    Npc_Transfer,
    Npc_Accessories,
    Npc_Gather,
    Npc_JoinCopy,
    Npc_Intensify,
    Npc_Warehouse,
    Npc_Compound,
    Npc_Inlay,
    Npc_Weapon,
    Npc_Equip,
    Npc_Groceries,
    Npc_Drug,
    Npc_Book,
    Npc_Slayer,
    Npc_Escort,
    Npc_TowerCopy,
    Npc_Snatch,
    Npc_Prize,
    Npc_ImperialManager,
    Npc_ImperialShoper,
    Npc_UC,
    Npc_Baptize,
    Npc_RankingList,
    Npc_Auction,
    Npc_Summon,
    Npc_OfferTask,
    Npc_Talk,
    Length,
}
