/*
 * Gives the game server to client messages an enum in which each value is the integer of its
 * GameCode member, so a received message code and a NetMessageGS2C convert into each other with a
 * plain cast. The client's names here often differ from the GameCode names, so members match by
 * value, not by name.
 */
using ProtoNetWorkMessage;

namespace UnityCommon.NetWorkMessage.Processer
{
    /// <summary>
    /// Game server to client message ids: each one is the GameCode of the message its processer
    /// handles.
    /// </summary>
    public enum NetMessageGS2C
    {
        /// <summary>
        /// The int cast is needed because GameCode is a separate enum type, and an enum member
        /// cannot take another enum's value directly.
        /// </summary>
        GS2C_ACTOR_DISAPEARLIST = (int)GameCode.cmd_gs2c_actor_disapearlist,
        GS2C_ALL_COPY_CD_INFO = (int)GameCode.cmd_gs2c_all_copy_cd_info,
        GS2C_HANDLE_APPLY_LEAGUE = (int)GameCode.cmd_gs2c_apply_op_league,
        GS2C_CHANGE_LEADER_LEAGUE = (int)GameCode.cmd_gs2c_change_leader_league,
        GS2C_COPY_LEFT_TIME = (int)GameCode.cmd_gs2c_copy_left_time,
        GS2C_GIVE_DEVOTE_LEAGUE = (int)GameCode.cmd_gs2c_devote_league,
        GS2C_REQ_LEAGUE_SHOP_ITEMS = (int)GameCode.cmd_gs2c_get_leagueshop_items,
        GS2C_GET_LINES = (int)GameCode.cmd_gs2c_get_lines,
        GS2C_SHOP_ITEMS_CONTENT = (int)GameCode.cmd_gs2c_get_shop_items,
        GS2C_REQ_LEAGUE_LEVELUP = (int)GameCode.cmd_gs2c_level_up_leaguebuilding,
        GS2C_LOOK_INFO_ITEM = (int)GameCode.cmd_gs2c_look_info_item,
        GS2C_LOOK_INFO_TRAP = (int)GameCode.cmd_gs2c_look_info_trap,
        GS2C_NEED_BUY_COPY_MAP_CD = (int)GameCode.cmd_gs2c_need_buy_copy_map_cd,
        GS2C_HANDLE_PLAYER_LEAGUE = (int)GameCode.cmd_gs2c_op_role_league,
        GS2C_OPEN_APPLY_LEAGUE = (int)GameCode.cmd_gs2c_open_apply_league,
        GS2C_PRE_CHANGEMAP_AT_TRANSPORT = (int)GameCode.cmd_gs2c_pre_changemap_at_transport,
        GS2C_PRE_ENTER_COPY_MAP = (int)GameCode.cmd_gs2c_pre_enter_copy_map,
        GS2C_PRE_TRANSPORT_BY_NPC = (int)GameCode.cmd_gs2c_pre_transport_by_npc,
        GS2C_UPDATE_PLAYER_COPY_CD_INFO = (int)GameCode.cmd_gs2c_updat_player_copy_cd_info,
        GS2C_REQ_LEAGUE_SKILL = (int)GameCode.cmd_gs2c_league_lv_building_skill,
        GS2C_REQ_LEAGUE_COLLECTIONHALL = (int)GameCode.cmd_gs2c_league_lv_cjg,
        /// <summary>
        /// Named for a fight ground but bound to cmd_gs2c_league_open_building_skill. Changing that
        /// GameCode changes which message this member stands for, while renaming the member changes
        /// nothing at run time.
        /// </summary>
        GS2C_REQ_LEAGUE_FIGHTGROUND = (int)GameCode.cmd_gs2c_league_open_building_skill,
        GS2C_BUY_CCC_ITEM = (int)GameCode.cmd_gs2c_leagueshop_buy,
    }
}
