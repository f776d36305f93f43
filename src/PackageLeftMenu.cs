/// <summary>
/// Package side-menu entries, zero-based, Character first, TurnItemIn at five.
/// </summary>
public enum PackageLeftMenu
{
    Menu_Character = 0,
    Menu_Chat,
    Menu_Auction,
    Menu_WHouse,
    Menu_Recost,
    Menu_TurnItemIn
}
