/*
 * Scene-change kinds numbered implicitly from 0 (Enter_Game) to 10 (Guild_Copy_Map). Inserting a
 * member shifts every later value.
 */
namespace Scene
{
    public enum ChangeMapTypeEnum
    {
        Enter_Game,
        Port_Map,
        Line_Map,
        Copy_Map,
        Npc_Map,
        Shoes_Map,
        Reel_Map,
        LeaveCopy_Map,
        Arena_Map,
        Activity_Map,
        Guild_Copy_Map,
    }
}
