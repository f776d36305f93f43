/*
 * Declares GameCode, a protobuf-net enum contract that names each integer code in the set, with
 * every member's ProtoEnum Name and Value repeating its own C# identifier and constant so that
 * generated schema text and serialized numbers agree with the enum itself. The values sit in
 * blocks, and most blocks open at a thousand plus one in decimal: 0x2711 is 10001, 0x61a9 is
 * 25001, 0x7d01 is 32001. Inside a block, members mostly climb by one, often a c2gs or C2LS name
 * followed by a gs2c or LS2C name with the same suffix. Declaration order is not numeric order,
 * either between blocks or inside a few of them, and a handful of values inside blocks are
 * skipped. Because each member carries an explicit constant, moving a declaration changes no
 * value, while editing a constant changes what that name means to every peer that shares these
 * numbers. No member holds 0, so default(GameCode), a fresh field or an unset variable is an
 * unnamed value.
 */
namespace ProtoNetWorkMessage
{
    using ProtoBuf;

    /// <summary>
    /// ProtoContract puts the enum under protobuf-net's control, and Name fixes its schema name to
    /// GameCode, so renaming the C# type alone would leave the schema name unchanged. With no base
    /// type given, the underlying type is int; every value here lies between 10001 and 32074, which
    /// also fits in a signed 16-bit range.
    /// </summary>
    [ProtoContract(Name="GameCode")]
    public enum GameCode
    {
        /// <summary>
        /// First block, 0x2711 to 0x2724 (10001 to 10020), is contiguous with twenty members and
        /// uses upper-case CMD_ identifiers, unlike the lower-case cmd_ blocks that follow. C#
        /// identifiers are case-sensitive, so the two spellings never collide even where a suffix
        /// repeats.
        /// </summary>
        [ProtoEnum(Name="CMD_C2LS_Login_Test", Value=0x2711)]
        CMD_C2LS_Login_Test = 0x2711,
        [ProtoEnum(Name="CMD_LS2C_Login_Ret", Value=0x2712)]
        CMD_LS2C_Login_Ret = 0x2712,
        /// <summary>
        /// This member carries both a GS2C and an LS2C prefix but still sits in the first block at
        /// 0x2713, which is 10003; its Name string repeats the identifier exactly, as every member
        /// here does.
        /// </summary>
        [ProtoEnum(Name="CMD_GS2C_LS2C_LoginExData_Ret", Value=0x2713)]
        CMD_GS2C_LS2C_LoginExData_Ret = 0x2713,
        [ProtoEnum(Name="CMD_C2LS_RequestGameServerList", Value=0x2714)]
        CMD_C2LS_RequestGameServerList = 0x2714,
        /// <summary>
        /// CMD_GameServerInfo has no direction prefix; at 0x2715 (10005) it falls between the
        /// server-list request at 10004 and the server-list result at 10006.
        /// </summary>
        [ProtoEnum(Name="CMD_GameServerInfo", Value=0x2715)]
        CMD_GameServerInfo = 0x2715,
        [ProtoEnum(Name="CMD_LS2C_GameServerList_Ret", Value=0x2716)]
        CMD_LS2C_GameServerList_Ret = 0x2716,
        [ProtoEnum(Name="CMD_C2LS_RequestSelGameServer", Value=0x2717)]
        CMD_C2LS_RequestSelGameServer = 0x2717,
        [ProtoEnum(Name="CMD_LS2C_SelGameServer_Ret", Value=0x2718)]
        CMD_LS2C_SelGameServer_Ret = 0x2718,
        [ProtoEnum(Name="CMD_C2LS_BackPreStatus", Value=0x2719)]
        CMD_C2LS_BackPreStatus = 0x2719,
        /// <summary>
        /// Hex digits continue past 9 here: 0x2719 is 10009, so 0x271a is 10010 and 0x271b is
        /// 10011, keeping the block's step of one with no gap.
        /// </summary>
        [ProtoEnum(Name="CMD_C2LS_RequestGameServerListEx", Value=0x271a)]
        CMD_C2LS_RequestGameServerListEx = 0x271a,
        [ProtoEnum(Name="CMD_C2LS_LoginEx", Value=0x271b)]
        CMD_C2LS_LoginEx = 0x271b,
        [ProtoEnum(Name="CMD_C2LS_Register_Test", Value=0x271c)]
        CMD_C2LS_Register_Test = 0x271c,
        [ProtoEnum(Name="CMD_LS2C_Register_Ret", Value=0x271d)]
        CMD_LS2C_Register_Ret = 0x271d,
        [ProtoEnum(Name="CMD_C2LS_CrossLogin_Test", Value=0x271e)]
        CMD_C2LS_CrossLogin_Test = 0x271e,
        [ProtoEnum(Name="CMD_LS2C_CrossLogin_Ret", Value=0x271f)]
        CMD_LS2C_CrossLogin_Ret = 0x271f,
        /// <summary>
        /// CMD_C2LS_Announcement and CMD_LS2C_Announcement differ only in prefix and sit at 10016
        /// and 10017; a separate lower-case cmd_gs2c_announcement exists at 0x7d09, so a
        /// case-insensitive text search finds three distinct members with three distinct values.
        /// </summary>
        [ProtoEnum(Name="CMD_C2LS_Announcement", Value=0x2720)]
        CMD_C2LS_Announcement = 0x2720,
        [ProtoEnum(Name="CMD_LS2C_Announcement", Value=0x2721)]
        CMD_LS2C_Announcement = 0x2721,
        [ProtoEnum(Name="CMD_LS2C_Hide", Value=0x2722)]
        CMD_LS2C_Hide = 0x2722,
        [ProtoEnum(Name="CMD_LS2C_Pay_Type", Value=0x2723)]
        CMD_LS2C_Pay_Type = 0x2723,
        /// <summary>
        /// CMD_C2LS_Heart at 0x2724 (10020) closes the first block; the lower-case
        /// cmd_c2gs_heart_beat further down is a different member at 0x4e3d (20029), so the two are
        /// not interchangeable.
        /// </summary>
        [ProtoEnum(Name="CMD_C2LS_Heart", Value=0x2724)]
        CMD_C2LS_Heart = 0x2724,
        /// <summary>
        /// Second block, 0x61a9 to 0x61b8 (25001 to 25016), is contiguous with sixteen members; it
        /// is declared second even though several blocks declared after it use lower numbers, for
        /// example 13001 and 12008.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_login", Value=0x61a9)]
        cmd_c2gs_login = 0x61a9,
        /// <summary>
        /// Pairing pattern in its plainest form: cmd_c2gs_login is 25001 and cmd_gs2c_login_ret is
        /// 25002, the gs2c name carrying a _ret suffix and a value one higher.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_login_ret", Value=0x61aa)]
        cmd_gs2c_login_ret = 0x61aa,
        [ProtoEnum(Name="cmd_c2gs_create_player", Value=0x61ab)]
        cmd_c2gs_create_player = 0x61ab,
        [ProtoEnum(Name="cmd_gs2c_create_player_ret", Value=0x61ac)]
        cmd_gs2c_create_player_ret = 0x61ac,
        /// <summary>
        /// Here the c2gs and gs2c members share the exact suffix enter_game, with values 25005 and
        /// 25006; cmd_c2gs_enter_map at 25007 that follows has no gs2c member beside it.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_enter_game", Value=0x61ad)]
        cmd_c2gs_enter_game = 0x61ad,
        [ProtoEnum(Name="cmd_gs2c_enter_game_ret", Value=0x61ae)]
        cmd_gs2c_enter_game_ret = 0x61ae,
        [ProtoEnum(Name="cmd_c2gs_enter_map", Value=0x61af)]
        cmd_c2gs_enter_map = 0x61af,
        [ProtoEnum(Name="cmd_c2gs_delete_player", Value=0x61b0)]
        cmd_c2gs_delete_player = 0x61b0,
        [ProtoEnum(Name="cmd_gs2c_delete_player_ret", Value=0x61b1)]
        cmd_gs2c_delete_player_ret = 0x61b1,
        [ProtoEnum(Name="cmd_c2gs_return_select_role", Value=0x61b2)]
        cmd_c2gs_return_select_role = 0x61b2,
        [ProtoEnum(Name="cmd_gs2c_return_select_role", Value=0x61b3)]
        cmd_gs2c_return_select_role = 0x61b3,
        /// <summary>
        /// Three reconnect members run in sequence: cmd_gs2c_reconnect_key at 0x61b4 (25012),
        /// cmd_c2gs_reconnect at 25013 and cmd_gs2c_reconnect at 25014, so this run starts with the
        /// gs2c name rather than the c2gs one.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_reconnect_key", Value=0x61b4)]
        cmd_gs2c_reconnect_key = 0x61b4,
        [ProtoEnum(Name="cmd_c2gs_reconnect", Value=0x61b5)]
        cmd_c2gs_reconnect = 0x61b5,
        [ProtoEnum(Name="cmd_gs2c_reconnect", Value=0x61b6)]
        cmd_gs2c_reconnect = 0x61b6,
        /// <summary>
        /// The two pay members at 0x61b7 and 0x61b8 (25015 and 25016) end the block; the
        /// pay-related codes at 0x526d and 0x526e and CMD_LS2C_Pay_Type at 0x2723 are separate
        /// members with their own values.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_pay_rebate", Value=0x61b7)]
        cmd_gs2c_pay_rebate = 0x61b7,
        [ProtoEnum(Name="cmd_gs2c_pay_time", Value=0x61b8)]
        cmd_gs2c_pay_time = 0x61b8,
        /// <summary>
        /// Third block, 0x32c9 to 0x32ee (13001 to 13038), is declared in numeric order except near
        /// its end, where 0x32ed is declared before 0x32ec; no value in the range is left unused.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_change_map", Value=0x32c9)]
        cmd_gs2c_change_map = 0x32c9,
        /// <summary>
        /// Three-step naming used in several places: a c2gs pre_ member (13002), a gs2c pre_ member
        /// (13003), then a c2gs member without pre_ (13004); the same shape recurs for
        /// transport_by_npc and transfer_shoes.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_pre_changemap_at_transport", Value=0x32ca)]
        cmd_c2gs_pre_changemap_at_transport = 0x32ca,
        [ProtoEnum(Name="cmd_gs2c_pre_changemap_at_transport", Value=0x32cb)]
        cmd_gs2c_pre_changemap_at_transport = 0x32cb,
        [ProtoEnum(Name="cmd_c2gs_changemap_at_transport", Value=0x32cc)]
        cmd_c2gs_changemap_at_transport = 0x32cc,
        [ProtoEnum(Name="cmd_c2gs_get_lines", Value=0x32cd)]
        cmd_c2gs_get_lines = 0x32cd,
        [ProtoEnum(Name="cmd_gs2c_get_lines", Value=0x32ce)]
        cmd_gs2c_get_lines = 0x32ce,
        [ProtoEnum(Name="cmd_c2gs_change_line", Value=0x32cf)]
        cmd_c2gs_change_line = 0x32cf,
        /// <summary>
        /// 0x32d0 is 13008; the copy members that follow are spread through the block rather than
        /// grouped, for example enter_copy_map at 13009 and leave_copy_map at 13012.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_all_copy_cd_info", Value=0x32d0)]
        cmd_gs2c_all_copy_cd_info = 0x32d0,
        [ProtoEnum(Name="cmd_c2gs_enter_copy_map", Value=0x32d1)]
        cmd_c2gs_enter_copy_map = 0x32d1,
        [ProtoEnum(Name="cmd_gs2c_need_buy_copy_map_cd", Value=0x32d2)]
        cmd_gs2c_need_buy_copy_map_cd = 0x32d2,
        /// <summary>
        /// cmd_c2gs_buy_copy_map_cd is 0x32d3 (13011) while cmd_gs2c_buy_copy_map_cd is 0x32e7
        /// (13031), so this pair is twenty apart instead of adjacent; any code that finds a reply
        /// by adding one to a request value would not reach it.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_buy_copy_map_cd", Value=0x32d3)]
        cmd_c2gs_buy_copy_map_cd = 0x32d3,
        [ProtoEnum(Name="cmd_c2gs_leave_copy_map", Value=0x32d4)]
        cmd_c2gs_leave_copy_map = 0x32d4,
        /// <summary>
        /// The identifier and its Name string both read updat_player, so anything matching this
        /// member by text, in C# or in generated schema, must use the spelling exactly as written
        /// here.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_updat_player_copy_cd_info", Value=0x32d5)]
        cmd_gs2c_updat_player_copy_cd_info = 0x32d5,
        /// <summary>
        /// pre_enter_copy_map at 13014 and 13015 comes after enter_copy_map at 13009, so pre_
        /// members are not always numbered before the member they share a suffix with.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_pre_enter_copy_map", Value=0x32d6)]
        cmd_c2gs_pre_enter_copy_map = 0x32d6,
        [ProtoEnum(Name="cmd_gs2c_pre_enter_copy_map", Value=0x32d7)]
        cmd_gs2c_pre_enter_copy_map = 0x32d7,
        [ProtoEnum(Name="cmd_c2gs_pre_transport_by_npc", Value=0x32d8)]
        cmd_c2gs_pre_transport_by_npc = 0x32d8,
        [ProtoEnum(Name="cmd_gs2c_pre_transport_by_npc", Value=0x32d9)]
        cmd_gs2c_pre_transport_by_npc = 0x32d9,
        [ProtoEnum(Name="cmd_c2gs_transport_by_npc", Value=0x32da)]
        cmd_c2gs_transport_by_npc = 0x32da,
        /// <summary>
        /// 0x32db and 0x32dc (13019 and 13020) form the pre_leave pair; the plain
        /// cmd_c2gs_leave_copy_map sits earlier at 13012.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_pre_leave_copy_map", Value=0x32db)]
        cmd_c2gs_pre_leave_copy_map = 0x32db,
        [ProtoEnum(Name="cmd_gs2c_pre_leave_copy_map", Value=0x32dc)]
        cmd_gs2c_pre_leave_copy_map = 0x32dc,
        [ProtoEnum(Name="cmd_gs2c_copy_monster_count", Value=0x32dd)]
        cmd_gs2c_copy_monster_count = 0x32dd,
        [ProtoEnum(Name="cmd_gs2c_copy_complete", Value=0x32de)]
        cmd_gs2c_copy_complete = 0x32de,
        [ProtoEnum(Name="cmd_gs2c_copy_left_time", Value=0x32df)]
        cmd_gs2c_copy_left_time = 0x32df,
        /// <summary>
        /// Tower members run 0x32e0 to 0x32e6 (13024 to 13030) as request/reply pairs, then
        /// tower_fail ends the run with a gs2c member only; tower_reset returns later at 13034 and
        /// 13035.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_tower_info", Value=0x32e0)]
        cmd_c2gs_tower_info = 0x32e0,
        [ProtoEnum(Name="cmd_gs2c_tower_info", Value=0x32e1)]
        cmd_gs2c_tower_info = 0x32e1,
        [ProtoEnum(Name="cmd_c2gs_tower_sweep", Value=0x32e2)]
        cmd_c2gs_tower_sweep = 0x32e2,
        [ProtoEnum(Name="cmd_gs2c_tower_sweep", Value=0x32e3)]
        cmd_gs2c_tower_sweep = 0x32e3,
        [ProtoEnum(Name="cmd_c2gs_tower_promote", Value=0x32e4)]
        cmd_c2gs_tower_promote = 0x32e4,
        [ProtoEnum(Name="cmd_gs2c_tower_promote", Value=0x32e5)]
        cmd_gs2c_tower_promote = 0x32e5,
        [ProtoEnum(Name="cmd_gs2c_tower_fail", Value=0x32e6)]
        cmd_gs2c_tower_fail = 0x32e6,
        [ProtoEnum(Name="cmd_gs2c_buy_copy_map_cd", Value=0x32e7)]
        cmd_gs2c_buy_copy_map_cd = 0x32e7,
        /// <summary>
        /// Two gs2c members in a row at 0x32e8 and 0x32e9 (13032 and 13033), one for the full set
        /// and one for an update, with no c2gs member between them.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_all_boss_info", Value=0x32e8)]
        cmd_gs2c_all_boss_info = 0x32e8,
        [ProtoEnum(Name="cmd_gs2c_boss_info_update", Value=0x32e9)]
        cmd_gs2c_boss_info_update = 0x32e9,
        [ProtoEnum(Name="cmd_c2gs_tower_reset", Value=0x32ea)]
        cmd_c2gs_tower_reset = 0x32ea,
        [ProtoEnum(Name="cmd_gs2c_tower_reset", Value=0x32eb)]
        cmd_gs2c_tower_reset = 0x32eb,
        /// <summary>
        /// 0x32ed (13037) is declared before 0x32ec (13036). protobuf-net and C# both go by the
        /// value, not the declaration position, so swapping these two lines would change nothing,
        /// while swapping their numbers would swap their meaning.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_tower_challenge_num", Value=0x32ed)]
        cmd_gs2c_tower_challenge_num = 0x32ed,
        [ProtoEnum(Name="cmd_gs2c_team_copy_award", Value=0x32ec)]
        cmd_gs2c_team_copy_award = 0x32ec,
        /// <summary>
        /// 0x32ee (13038) is the highest value in this block; the next declaration jumps down to
        /// 0x2ee8.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_team_copy_wave", Value=0x32ee)]
        cmd_gs2c_team_copy_wave = 0x32ee,
        /// <summary>
        /// Fourth block starts at 0x2ee8, which is 12008 rather than 12001, and ends at 0x2f0a
        /// (12042); inside it, 0x2eec, 0x2eef, 0x2ef5 and 0x2ef6 are not given to any member.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_player_property", Value=0x2ee8)]
        cmd_gs2c_player_property = 0x2ee8,
        [ProtoEnum(Name="cmd_gs2c_player_fight_property", Value=0x2ee9)]
        cmd_gs2c_player_fight_property = 0x2ee9,
        [ProtoEnum(Name="cmd_gs2c_player_single_property", Value=0x2eea)]
        cmd_gs2c_player_single_property = 0x2eea,
        /// <summary>
        /// 0x2eeb (12011) is the last of four consecutive property members; the single_property and
        /// single_property_sync names differ only by the _sync suffix and by one in value.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_player_single_property_sync", Value=0x2eeb)]
        cmd_gs2c_player_single_property_sync = 0x2eeb,
        /// <summary>
        /// 0x2eed follows 0x2eeb directly in the declarations, so 0x2eec (12012) has no name;
        /// casting that number to GameCode is legal C# but yields an unnamed value.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_buffer_attach", Value=0x2eed)]
        cmd_gs2c_buffer_attach = 0x2eed,
        [ProtoEnum(Name="cmd_gs2c_buffer_remove", Value=0x2eee)]
        cmd_gs2c_buffer_remove = 0x2eee,
        /// <summary>
        /// cmd_gs2c_role_effect at 0x2ef0 (12016) comes after buffer_remove at 0x2eee, leaving
        /// 0x2eef unnamed.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_role_effect", Value=0x2ef0)]
        cmd_gs2c_role_effect = 0x2ef0,
        /// <summary>
        /// Skill members from 0x2ef1 to 0x2ef4 (12017 to 12020): one c2gs request followed by three
        /// gs2c members, use, stop and effect.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_use_skill", Value=0x2ef1)]
        cmd_c2gs_use_skill = 0x2ef1,
        [ProtoEnum(Name="cmd_gs2c_use_skill", Value=0x2ef2)]
        cmd_gs2c_use_skill = 0x2ef2,
        [ProtoEnum(Name="cmd_gs2c_stop_skill", Value=0x2ef3)]
        cmd_gs2c_stop_skill = 0x2ef3,
        [ProtoEnum(Name="cmd_gs2c_skill_effect", Value=0x2ef4)]
        cmd_gs2c_skill_effect = 0x2ef4,
        /// <summary>
        /// 0x2ef7 (12023) follows 0x2ef4, so 0x2ef5 and 0x2ef6 are unnamed; from here to 0x2f0a the
        /// block runs without further gaps.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_recover_life", Value=0x2ef7)]
        cmd_c2gs_recover_life = 0x2ef7,
        [ProtoEnum(Name="cmd_gs2c_recover_life", Value=0x2ef8)]
        cmd_gs2c_recover_life = 0x2ef8,
        [ProtoEnum(Name="cmd_c2gs_leave_game", Value=0x2ef9)]
        cmd_c2gs_leave_game = 0x2ef9,
        [ProtoEnum(Name="cmd_gs2c_add_skill", Value=0x2efa)]
        cmd_gs2c_add_skill = 0x2efa,
        [ProtoEnum(Name="cmd_gs2c_update_skill_proficiency", Value=0x2efb)]
        cmd_gs2c_update_skill_proficiency = 0x2efb,
        [ProtoEnum(Name="cmd_c2gs_level_up_skill", Value=0x2efc)]
        cmd_c2gs_level_up_skill = 0x2efc,
        [ProtoEnum(Name="cmd_gs2c_level_up_skill", Value=0x2efd)]
        cmd_gs2c_level_up_skill = 0x2efd,
        [ProtoEnum(Name="cmd_c2gs_add_skill_proficiency", Value=0x2efe)]
        cmd_c2gs_add_skill_proficiency = 0x2efe,
        [ProtoEnum(Name="cmd_gs2c_add_skill_proficiency", Value=0x2eff)]
        cmd_gs2c_add_skill_proficiency = 0x2eff,
        /// <summary>
        /// 0x2f00 is 12032, where the last hex pair rolls over from 0xff; cmd_c2gs_set_skill at
        /// this value is not followed by a gs2c member with the same suffix.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_set_skill", Value=0x2f00)]
        cmd_c2gs_set_skill = 0x2f00,
        [ProtoEnum(Name="cmd_c2gs_open_skill", Value=0x2f01)]
        cmd_c2gs_open_skill = 0x2f01,
        [ProtoEnum(Name="cmd_gs2c_open_skill", Value=0x2f02)]
        cmd_gs2c_open_skill = 0x2f02,
        /// <summary>
        /// Three c2gs members in a row cover pk state, camp choice and camp leader (12035 to
        /// 12037); only camp_leader gets a gs2c member, at 12038.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_change_pk_state", Value=0x2f03)]
        cmd_c2gs_change_pk_state = 0x2f03,
        [ProtoEnum(Name="cmd_c2gs_choose_camp", Value=0x2f04)]
        cmd_c2gs_choose_camp = 0x2f04,
        [ProtoEnum(Name="cmd_c2gs_camp_leader", Value=0x2f05)]
        cmd_c2gs_camp_leader = 0x2f05,
        [ProtoEnum(Name="cmd_gs2c_camp_leader", Value=0x2f06)]
        cmd_gs2c_camp_leader = 0x2f06,
        [ProtoEnum(Name="cmd_c2gs_pre_transfer_shoes", Value=0x2f07)]
        cmd_c2gs_pre_transfer_shoes = 0x2f07,
        [ProtoEnum(Name="cmd_gs2c_pre_transfer_shoes", Value=0x2f08)]
        cmd_gs2c_pre_transfer_shoes = 0x2f08,
        [ProtoEnum(Name="cmd_c2gs_transfer_shoes", Value=0x2f09)]
        cmd_c2gs_transfer_shoes = 0x2f09,
        /// <summary>
        /// cmd_gs2c_pre_transfer_item at 0x2f0a (12042) closes the block after the three-step
        /// transfer_shoes run at 12039 to 12041.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_pre_transfer_item", Value=0x2f0a)]
        cmd_gs2c_pre_transfer_item = 0x2f0a,
        /// <summary>
        /// Fifth block, 0x36b1 to 0x36c7 (14001 to 14023); 0x36bb and 0x36c5 are not used by any
        /// member.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_player_move", Value=0x36b1)]
        cmd_c2gs_player_move = 0x36b1,
        [ProtoEnum(Name="cmd_gs2c_player_move", Value=0x36b2)]
        cmd_gs2c_player_move = 0x36b2,
        [ProtoEnum(Name="cmd_c2gs_player_stop_move", Value=0x36b3)]
        cmd_c2gs_player_stop_move = 0x36b3,
        [ProtoEnum(Name="cmd_gs2c_player_stop_move", Value=0x36b4)]
        cmd_gs2c_player_stop_move = 0x36b4,
        [ProtoEnum(Name="cmd_gs2c_player_sync_pos", Value=0x36b5)]
        cmd_gs2c_player_sync_pos = 0x36b5,
        /// <summary>
        /// Five look_info members run 0x36b6 to 0x36ba (14006 to 14010), one per kind named in the
        /// suffix; a sixth, look_info_pet, sits apart at 0x36bf.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_look_info_player", Value=0x36b6)]
        cmd_gs2c_look_info_player = 0x36b6,
        [ProtoEnum(Name="cmd_gs2c_look_info_monster", Value=0x36b7)]
        cmd_gs2c_look_info_monster = 0x36b7,
        [ProtoEnum(Name="cmd_gs2c_look_info_npc", Value=0x36b8)]
        cmd_gs2c_look_info_npc = 0x36b8,
        [ProtoEnum(Name="cmd_gs2c_look_info_item", Value=0x36b9)]
        cmd_gs2c_look_info_item = 0x36b9,
        [ProtoEnum(Name="cmd_gs2c_look_info_trap", Value=0x36ba)]
        cmd_gs2c_look_info_trap = 0x36ba,
        /// <summary>
        /// 0x36bc (14012) follows 0x36ba, leaving 0x36bb unnamed; the identifier's spelling
        /// disapearlist matches its Name string and must be used as is.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_actor_disapearlist", Value=0x36bc)]
        cmd_gs2c_actor_disapearlist = 0x36bc,
        [ProtoEnum(Name="cmd_gs2c_monster_stop_move", Value=0x36bd)]
        cmd_gs2c_monster_stop_move = 0x36bd,
        [ProtoEnum(Name="cmd_gs2c_monster_move_info", Value=0x36be)]
        cmd_gs2c_monster_move_info = 0x36be,
        [ProtoEnum(Name="cmd_gs2c_look_info_pet", Value=0x36bf)]
        cmd_gs2c_look_info_pet = 0x36bf,
        [ProtoEnum(Name="cmd_gs2c_remove_pet", Value=0x36c0)]
        cmd_gs2c_remove_pet = 0x36c0,
        [ProtoEnum(Name="cmd_gs2c_pet_stop_move", Value=0x36c1)]
        cmd_gs2c_pet_stop_move = 0x36c1,
        [ProtoEnum(Name="cmd_gs2c_pet_move_info", Value=0x36c2)]
        cmd_gs2c_pet_move_info = 0x36c2,
        /// <summary>
        /// cmd_gs2c_teleport at 0x36c3 is 14019; pet members are spread across 14015 to 14020
        /// rather than kept together.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_teleport", Value=0x36c3)]
        cmd_gs2c_teleport = 0x36c3,
        [ProtoEnum(Name="cmd_gs2c_pet_info", Value=0x36c4)]
        cmd_gs2c_pet_info = 0x36c4,
        /// <summary>
        /// 0x36c6 (14022) follows 0x36c4, leaving 0x36c5 unnamed; cmd_gs2c_monster_sync_pos at
        /// 14023 ends the block.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_skill_push_role_list", Value=0x36c6)]
        cmd_gs2c_skill_push_role_list = 0x36c6,
        [ProtoEnum(Name="cmd_gs2c_monster_sync_pos", Value=0x36c7)]
        cmd_gs2c_monster_sync_pos = 0x36c7,
        /// <summary>
        /// Sixth block starts at 0x3a99 (15001) and runs to 0x3aa0 (15008) with no unused value,
        /// though two of its members are declared out of numeric order.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_chat", Value=0x3a99)]
        cmd_c2gs_chat = 0x3a99,
        [ProtoEnum(Name="cmd_gs2c_chat", Value=0x3a9a)]
        cmd_gs2c_chat = 0x3a9a,
        [ProtoEnum(Name="cmd_c2gs_chat_private_by_id", Value=0x3a9b)]
        cmd_c2gs_chat_private_by_id = 0x3a9b,
        /// <summary>
        /// Declared before 0x3a9c although its value is 0x3a9d (15005); the by-id request is 0x3a9b
        /// (15003), so the by-id and by-name requests are not adjacent in value, and each gs2c
        /// private member sits one above one of them.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_chat_private_by_name", Value=0x3a9d)]
        cmd_c2gs_chat_private_by_name = 0x3a9d,
        [ProtoEnum(Name="cmd_gs2c_chat_private_to_recver", Value=0x3a9c)]
        cmd_gs2c_chat_private_to_recver = 0x3a9c,
        [ProtoEnum(Name="cmd_gs2c_chat_private_to_sender", Value=0x3a9e)]
        cmd_gs2c_chat_private_to_sender = 0x3a9e,
        /// <summary>
        /// 0x3a9f and 0x3aa0 (15007 and 15008) are gs2c-only and close the chat run.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_chat_system", Value=0x3a9f)]
        cmd_gs2c_chat_system = 0x3a9f,
        [ProtoEnum(Name="cmd_gs2c_chat_rescue", Value=0x3aa0)]
        cmd_gs2c_chat_rescue = 0x3aa0,
        /// <summary>
        /// A separate run at 0x3afd (15101), exactly 100 above the chat block's start, holding
        /// three request/reply pairs through 0x3b02 (15106) with no gaps.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_get_voice_host_state", Value=0x3afd)]
        cmd_c2gs_get_voice_host_state = 0x3afd,
        [ProtoEnum(Name="cmd_gs2c_get_voice_host_state", Value=0x3afe)]
        cmd_gs2c_get_voice_host_state = 0x3afe,
        [ProtoEnum(Name="cmd_c2gs_obtain_voice_host", Value=0x3aff)]
        cmd_c2gs_obtain_voice_host = 0x3aff,
        [ProtoEnum(Name="cmd_gs2c_obtain_voice_host", Value=0x3b00)]
        cmd_gs2c_obtain_voice_host = 0x3b00,
        [ProtoEnum(Name="cmd_c2gs_cancel_voice_host", Value=0x3b01)]
        cmd_c2gs_cancel_voice_host = 0x3b01,
        [ProtoEnum(Name="cmd_gs2c_cancel_voice_host", Value=0x3b02)]
        cmd_gs2c_cancel_voice_host = 0x3b02,
        /// <summary>
        /// Seventh block, 0x3e81 to 0x3e98 (16001 to 16024); 0x3e83, 0x3e84 and 0x3e86 are not
        /// used.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_pick_up_item", Value=0x3e81)]
        cmd_c2gs_pick_up_item = 0x3e81,
        [ProtoEnum(Name="cmd_gs2c_item_change", Value=0x3e82)]
        cmd_gs2c_item_change = 0x3e82,
        /// <summary>
        /// 0x3e85 (16005) comes straight after 0x3e82, so 0x3e83 and 0x3e84 have no name.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_bag_items", Value=0x3e85)]
        cmd_gs2c_bag_items = 0x3e85,
        /// <summary>
        /// 0x3e87 (16007) follows 0x3e85, leaving 0x3e86 unnamed; from here the block runs without
        /// gaps to its end.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_bag_add_item", Value=0x3e87)]
        cmd_gs2c_bag_add_item = 0x3e87,
        [ProtoEnum(Name="cmd_gs2c_bag_delete_items", Value=0x3e88)]
        cmd_gs2c_bag_delete_items = 0x3e88,
        [ProtoEnum(Name="cmd_c2gs_use_item", Value=0x3e89)]
        cmd_c2gs_use_item = 0x3e89,
        [ProtoEnum(Name="cmd_c2gs_bag_sell_items", Value=0x3e8a)]
        cmd_c2gs_bag_sell_items = 0x3e8a,
        [ProtoEnum(Name="cmd_gs2c_bag_sell_items", Value=0x3e8b)]
        cmd_gs2c_bag_sell_items = 0x3e8b,
        [ProtoEnum(Name="cmd_c2gs_bag_sort", Value=0x3e8c)]
        cmd_c2gs_bag_sort = 0x3e8c,
        [ProtoEnum(Name="cmd_c2gs_exchange_bag_item", Value=0x3e8d)]
        cmd_c2gs_exchange_bag_item = 0x3e8d,
        [ProtoEnum(Name="cmd_gs2c_exchange_bag_item", Value=0x3e8e)]
        cmd_gs2c_exchange_bag_item = 0x3e8e,
        [ProtoEnum(Name="cmd_gs2c_money_changed", Value=0x3e8f)]
        cmd_gs2c_money_changed = 0x3e8f,
        [ProtoEnum(Name="cmd_c2gs_quick_item_change", Value=0x3e90)]
        cmd_c2gs_quick_item_change = 0x3e90,
        /// <summary>
        /// cmd_gs2c_pick_up_item is 0x3e91 (16017), sixteen above cmd_c2gs_pick_up_item at 16001,
        /// so the same suffix does not imply adjacent values in this block.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_pick_up_item", Value=0x3e91)]
        cmd_gs2c_pick_up_item = 0x3e91,
        [ProtoEnum(Name="cmd_c2gs_open_bag", Value=0x3e92)]
        cmd_c2gs_open_bag = 0x3e92,
        [ProtoEnum(Name="cmd_gs2c_open_bag", Value=0x3e93)]
        cmd_gs2c_open_bag = 0x3e93,
        [ProtoEnum(Name="cmd_c2gs_bag_to_warehouse", Value=0x3e94)]
        cmd_c2gs_bag_to_warehouse = 0x3e94,
        [ProtoEnum(Name="cmd_c2gs_warehouse_to_bag", Value=0x3e95)]
        cmd_c2gs_warehouse_to_bag = 0x3e95,
        [ProtoEnum(Name="cmd_gs2c_item_lucky", Value=0x3e96)]
        cmd_gs2c_item_lucky = 0x3e96,
        /// <summary>
        /// Two c2gs members at 0x3e97 and 0x3e98 (16023 and 16024) close the block; their
        /// identifiers, luturntablehouse and treasurehunthouse, are spelled exactly as their Name
        /// strings.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_luturntablehouse_to_bag", Value=0x3e97)]
        cmd_c2gs_luturntablehouse_to_bag = 0x3e97,
        [ProtoEnum(Name="cmd_c2gs_treasurehunthouse_to_bag", Value=0x3e98)]
        cmd_c2gs_treasurehunthouse_to_bag = 0x3e98,
        /// <summary>
        /// Eighth block, 0x426c to 0x4286 (17004 to 17030), with twenty-seven members and no gaps;
        /// it starts at 17004, not 17001. From 0x4000 (16384) up, a value written as a protobuf
        /// varint takes three bytes instead of two, so these and later codes cost one byte more
        /// than the blocks above.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_equip_item", Value=0x426c)]
        cmd_c2gs_equip_item = 0x426c,
        [ProtoEnum(Name="cmd_c2gs_unequip_item", Value=0x426d)]
        cmd_c2gs_unequip_item = 0x426d,
        [ProtoEnum(Name="cmd_gs2c_sync_equip_event", Value=0x426e)]
        cmd_gs2c_sync_equip_event = 0x426e,
        [ProtoEnum(Name="cmd_c2gs_get_item_info", Value=0x426f)]
        cmd_c2gs_get_item_info = 0x426f,
        [ProtoEnum(Name="cmd_gs2c_item_info", Value=0x4270)]
        cmd_gs2c_item_info = 0x4270,
        /// <summary>
        /// From here to 0x4286 the block alternates strictly: each c2gs member is odd and the gs2c
        /// member with the same suffix is the next even value, for example 0x4271 and 0x4272 (17007
        /// and 17008).
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_equip_decompose", Value=0x4271)]
        cmd_c2gs_equip_decompose = 0x4271,
        [ProtoEnum(Name="cmd_gs2c_equip_decompose", Value=0x4272)]
        cmd_gs2c_equip_decompose = 0x4272,
        [ProtoEnum(Name="cmd_c2gs_equip_streng", Value=0x4273)]
        cmd_c2gs_equip_streng = 0x4273,
        [ProtoEnum(Name="cmd_gs2c_equip_streng", Value=0x4274)]
        cmd_gs2c_equip_streng = 0x4274,
        [ProtoEnum(Name="cmd_c2gs_medal_level_up", Value=0x4275)]
        cmd_c2gs_medal_level_up = 0x4275,
        [ProtoEnum(Name="cmd_gs2c_medal_level_up", Value=0x4276)]
        cmd_gs2c_medal_level_up = 0x4276,
        /// <summary>
        /// The suffix xilian is kept as it stands in both the identifier and the Name string.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_equip_xilian", Value=0x4277)]
        cmd_c2gs_equip_xilian = 0x4277,
        [ProtoEnum(Name="cmd_gs2c_equip_xilian", Value=0x4278)]
        cmd_gs2c_equip_xilian = 0x4278,
        [ProtoEnum(Name="cmd_c2gs_equip_replace_prop", Value=0x4279)]
        cmd_c2gs_equip_replace_prop = 0x4279,
        [ProtoEnum(Name="cmd_gs2c_equip_replace_prop", Value=0x427a)]
        cmd_gs2c_equip_replace_prop = 0x427a,
        [ProtoEnum(Name="cmd_c2gs_stone_compose", Value=0x427b)]
        cmd_c2gs_stone_compose = 0x427b,
        [ProtoEnum(Name="cmd_gs2c_stone_compose", Value=0x427c)]
        cmd_gs2c_stone_compose = 0x427c,
        [ProtoEnum(Name="cmd_c2gs_stone_inlay", Value=0x427d)]
        cmd_c2gs_stone_inlay = 0x427d,
        [ProtoEnum(Name="cmd_gs2c_stone_inlay", Value=0x427e)]
        cmd_gs2c_stone_inlay = 0x427e,
        [ProtoEnum(Name="cmd_c2gs_stone_hole", Value=0x427f)]
        cmd_c2gs_stone_hole = 0x427f,
        [ProtoEnum(Name="cmd_gs2c_stone_hole", Value=0x4280)]
        cmd_gs2c_stone_hole = 0x4280,
        [ProtoEnum(Name="cmd_c2gs_wing_train", Value=0x4281)]
        cmd_c2gs_wing_train = 0x4281,
        [ProtoEnum(Name="cmd_gs2c_wing_train", Value=0x4282)]
        cmd_gs2c_wing_train = 0x4282,
        [ProtoEnum(Name="cmd_c2gs_equip_recast", Value=0x4283)]
        cmd_c2gs_equip_recast = 0x4283,
        [ProtoEnum(Name="cmd_gs2c_equip_recast", Value=0x4284)]
        cmd_gs2c_equip_recast = 0x4284,
        [ProtoEnum(Name="cmd_c2gs_equip_star", Value=0x4285)]
        cmd_c2gs_equip_star = 0x4285,
        [ProtoEnum(Name="cmd_gs2c_equip_star", Value=0x4286)]
        cmd_gs2c_equip_star = 0x4286,
        /// <summary>
        /// Ninth block, 0x5209 to 0x521a (21001 to 21018) contiguous, then two more members at
        /// 0x526d and 0x526e (21101 and 21102).
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_npc_buy", Value=0x5209)]
        cmd_c2gs_npc_buy = 0x5209,
        [ProtoEnum(Name="cmd_c2gs_get_shop_items", Value=0x520a)]
        cmd_c2gs_get_shop_items = 0x520a,
        [ProtoEnum(Name="cmd_gs2c_get_shop_items", Value=0x520b)]
        cmd_gs2c_get_shop_items = 0x520b,
        [ProtoEnum(Name="cmd_c2gs_get_pay_list", Value=0x520c)]
        cmd_c2gs_get_pay_list = 0x520c,
        [ProtoEnum(Name="cmd_gs2c_get_pay_list", Value=0x520d)]
        cmd_gs2c_get_pay_list = 0x520d,
        [ProtoEnum(Name="cmd_c2gs_shop_buy", Value=0x520e)]
        cmd_c2gs_shop_buy = 0x520e,
        /// <summary>
        /// cmd_c2gs_pay_buy (21007) is followed by a VIP award pair rather than a gs2c pay_buy
        /// member; shop_buy at 21006 likewise has no same-suffix reply.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_pay_buy", Value=0x520f)]
        cmd_c2gs_pay_buy = 0x520f,
        [ProtoEnum(Name="cmd_c2gs_get_vip_award", Value=0x5210)]
        cmd_c2gs_get_vip_award = 0x5210,
        [ProtoEnum(Name="cmd_gs2c_get_vip_award", Value=0x5211)]
        cmd_gs2c_get_vip_award = 0x5211,
        [ProtoEnum(Name="cmd_c2gs_get_first_pay_award", Value=0x5212)]
        cmd_c2gs_get_first_pay_award = 0x5212,
        [ProtoEnum(Name="cmd_gs2c_time_card_info", Value=0x5213)]
        cmd_gs2c_time_card_info = 0x5213,
        [ProtoEnum(Name="cmd_c2gs_get_time_card_daily_gold", Value=0x5214)]
        cmd_c2gs_get_time_card_daily_gold = 0x5214,
        [ProtoEnum(Name="cmd_gs2c_get_time_card_daily_gold", Value=0x5215)]
        cmd_gs2c_get_time_card_daily_gold = 0x5215,
        [ProtoEnum(Name="cmd_gs2c_activity_item_exchange_info", Value=0x5216)]
        cmd_gs2c_activity_item_exchange_info = 0x5216,
        [ProtoEnum(Name="cmd_gs2c_call_boss_info", Value=0x5217)]
        cmd_gs2c_call_boss_info = 0x5217,
        /// <summary>
        /// pay_log and pay_type requests at 0x5218 and 0x5219 (21016 and 21017); the reply at
        /// 0x521a (21018) is the block's last contiguous value.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_pay_log", Value=0x5218)]
        cmd_c2gs_pay_log = 0x5218,
        [ProtoEnum(Name="cmd_c2gs_pay_type", Value=0x5219)]
        cmd_c2gs_pay_type = 0x5219,
        [ProtoEnum(Name="cmd_gs2c_pay_type", Value=0x521a)]
        cmd_gs2c_pay_type = 0x521a,
        /// <summary>
        /// 0x526d is 21101, which is 83 beyond 0x521a; values 21019 to 21100 are not named in this
        /// enum.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_pay_rebate_info", Value=0x526d)]
        cmd_gs2c_pay_rebate_info = 0x526d,
        [ProtoEnum(Name="cmd_c2gs_get_pay_rebate", Value=0x526e)]
        cmd_c2gs_get_pay_rebate = 0x526e,
        /// <summary>
        /// Tenth block, declared after the 21001 block though it starts lower at 0x4a39 (19001);
        /// 0x4a3a is not used, and the run continues from 0x4a3b to 0x4a47 (19003 to 19015).
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_init_task_list", Value=0x4a39)]
        cmd_gs2c_init_task_list = 0x4a39,
        [ProtoEnum(Name="cmd_c2gs_accept_task", Value=0x4a3b)]
        cmd_c2gs_accept_task = 0x4a3b,
        [ProtoEnum(Name="cmd_gs2c_accept_task", Value=0x4a3c)]
        cmd_gs2c_accept_task = 0x4a3c,
        [ProtoEnum(Name="cmd_gs2c_player_task_progress_changed", Value=0x4a3d)]
        cmd_gs2c_player_task_progress_changed = 0x4a3d,
        [ProtoEnum(Name="cmd_c2gs_complete_task", Value=0x4a3e)]
        cmd_c2gs_complete_task = 0x4a3e,
        [ProtoEnum(Name="cmd_gs2c_complete_task", Value=0x4a3f)]
        cmd_gs2c_complete_task = 0x4a3f,
        [ProtoEnum(Name="cmd_c2gs_give_up_task", Value=0x4a40)]
        cmd_c2gs_give_up_task = 0x4a40,
        [ProtoEnum(Name="cmd_gs2c_give_up_task", Value=0x4a41)]
        cmd_gs2c_give_up_task = 0x4a41,
        /// <summary>
        /// A gs2c reset member at 0x4a42 (19010) sits between the give_up pair and the gather
        /// request, so request and reply families are interleaved here.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_reset_task_list", Value=0x4a42)]
        cmd_gs2c_reset_task_list = 0x4a42,
        [ProtoEnum(Name="cmd_c2gs_do_gather_task", Value=0x4a43)]
        cmd_c2gs_do_gather_task = 0x4a43,
        [ProtoEnum(Name="cmd_c2gs_refresh_bounty_task", Value=0x4a44)]
        cmd_c2gs_refresh_bounty_task = 0x4a44,
        [ProtoEnum(Name="cmd_gs2c_refresh_bounty_task", Value=0x4a45)]
        cmd_gs2c_refresh_bounty_task = 0x4a45,
        /// <summary>
        /// The league task refresh at 0x4a46 (19014) is gs2c only, while the bounty task refresh
        /// just above has both a c2gs (19012) and a gs2c (19013) member.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_refresh_league_task", Value=0x4a46)]
        cmd_gs2c_refresh_league_task = 0x4a46,
        [ProtoEnum(Name="cmd_c2gs_offer_item_task", Value=0x4a47)]
        cmd_c2gs_offer_item_task = 0x4a47,
        /// <summary>
        /// Eleventh block, 0x59d9 to 0x59ec (23001 to 23020), twenty members with no unused value.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_invite_team", Value=0x59d9)]
        cmd_c2gs_invite_team = 0x59d9,
        [ProtoEnum(Name="cmd_gs2c_invite_team", Value=0x59da)]
        cmd_gs2c_invite_team = 0x59da,
        /// <summary>
        /// cmd_gs2c_invite_team and cmd_gs2c_team_invite (23002 and 23003) reverse the same words
        /// and are distinct members; match them by value or by exact name, not by words.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_team_invite", Value=0x59db)]
        cmd_gs2c_team_invite = 0x59db,
        [ProtoEnum(Name="cmd_c2gs_join_team", Value=0x59dc)]
        cmd_c2gs_join_team = 0x59dc,
        [ProtoEnum(Name="cmd_c2gs_accept_or_refuse_team_invite", Value=0x59dd)]
        cmd_c2gs_accept_or_refuse_team_invite = 0x59dd,
        /// <summary>
        /// aprove_or_refuse is spelled this way in both the identifier and the Name string, so text
        /// lookups must use it unchanged.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_aprove_or_refuse_join_team", Value=0x59de)]
        cmd_c2gs_aprove_or_refuse_join_team = 0x59de,
        [ProtoEnum(Name="cmd_gs2c_team_info", Value=0x59df)]
        cmd_gs2c_team_info = 0x59df,
        [ProtoEnum(Name="cmd_gs2c_add_team_member", Value=0x59e0)]
        cmd_gs2c_add_team_member = 0x59e0,
        [ProtoEnum(Name="cmd_gs2c_remove_team_member", Value=0x59e1)]
        cmd_gs2c_remove_team_member = 0x59e1,
        [ProtoEnum(Name="cmd_c2gs_exit_team", Value=0x59e2)]
        cmd_c2gs_exit_team = 0x59e2,
        [ProtoEnum(Name="cmd_gs2c_exit_team", Value=0x59e3)]
        cmd_gs2c_exit_team = 0x59e3,
        [ProtoEnum(Name="cmd_gs2c_remove_team", Value=0x59e4)]
        cmd_gs2c_remove_team = 0x59e4,
        [ProtoEnum(Name="cmd_c2gs_change_team_set", Value=0x59e5)]
        cmd_c2gs_change_team_set = 0x59e5,
        [ProtoEnum(Name="cmd_gs2c_change_team_set", Value=0x59e6)]
        cmd_gs2c_change_team_set = 0x59e6,
        [ProtoEnum(Name="cmd_c2gs_team_kick_out_member", Value=0x59e7)]
        cmd_c2gs_team_kick_out_member = 0x59e7,
        [ProtoEnum(Name="cmd_gs2c_team_kick_out_member", Value=0x59e8)]
        cmd_gs2c_team_kick_out_member = 0x59e8,
        [ProtoEnum(Name="cmd_gs2c_team_member_property_sync", Value=0x59e9)]
        cmd_gs2c_team_member_property_sync = 0x59e9,
        [ProtoEnum(Name="cmd_c2gs_create_team", Value=0x59ea)]
        cmd_c2gs_create_team = 0x59ea,
        [ProtoEnum(Name="cmd_c2gs_team_info_list", Value=0x59eb)]
        cmd_c2gs_team_info_list = 0x59eb,
        [ProtoEnum(Name="cmd_gs2c_team_info_list", Value=0x59ec)]
        cmd_gs2c_team_info_list = 0x59ec,
        /// <summary>
        /// Twelfth block, 0x55f1 to 0x560a (22001 to 22026); 0x55fe, 0x55ff and 0x5602 are not used
        /// by any member.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_add_friend", Value=0x55f1)]
        cmd_c2gs_add_friend = 0x55f1,
        [ProtoEnum(Name="cmd_gs2c_add_friend", Value=0x55f2)]
        cmd_gs2c_add_friend = 0x55f2,
        [ProtoEnum(Name="cmd_c2gs_add_friend_by_name", Value=0x55f3)]
        cmd_c2gs_add_friend_by_name = 0x55f3,
        [ProtoEnum(Name="cmd_gs2c_add_friend_by_name", Value=0x55f4)]
        cmd_gs2c_add_friend_by_name = 0x55f4,
        /// <summary>
        /// cmd_gs2c_add_friend_to_be_adder at 0x55f5 (22005) is a third gs2c member in the
        /// add-friend run, following the by-id and by-name replies.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_add_friend_to_be_adder", Value=0x55f5)]
        cmd_gs2c_add_friend_to_be_adder = 0x55f5,
        [ProtoEnum(Name="cmd_c2gs_respond_add_friend", Value=0x55f6)]
        cmd_c2gs_respond_add_friend = 0x55f6,
        [ProtoEnum(Name="cmd_gs2c_respond_add_friend", Value=0x55f7)]
        cmd_gs2c_respond_add_friend = 0x55f7,
        [ProtoEnum(Name="cmd_c2gs_del_friend", Value=0x55f8)]
        cmd_c2gs_del_friend = 0x55f8,
        [ProtoEnum(Name="cmd_gs2c_del_friend", Value=0x55f9)]
        cmd_gs2c_del_friend = 0x55f9,
        [ProtoEnum(Name="cmd_c2gs_friend_list", Value=0x55fa)]
        cmd_c2gs_friend_list = 0x55fa,
        [ProtoEnum(Name="cmd_gs2c_friend_list", Value=0x55fb)]
        cmd_gs2c_friend_list = 0x55fb,
        [ProtoEnum(Name="cmd_gs2c_friend_add", Value=0x55fc)]
        cmd_gs2c_friend_add = 0x55fc,
        [ProtoEnum(Name="cmd_gs2c_friend_update", Value=0x55fd)]
        cmd_gs2c_friend_update = 0x55fd,
        /// <summary>
        /// 0x5600 (22016) comes straight after 0x55fd (22013), so 22014 and 22015 are unnamed.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_army_add", Value=0x5600)]
        cmd_gs2c_army_add = 0x5600,
        [ProtoEnum(Name="cmd_c2gs_del_army", Value=0x5601)]
        cmd_c2gs_del_army = 0x5601,
        /// <summary>
        /// 0x5603 (22019) follows 0x5601, leaving 0x5602 unnamed; the del_army pair is therefore
        /// two apart instead of one.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_del_army", Value=0x5603)]
        cmd_gs2c_del_army = 0x5603,
        [ProtoEnum(Name="cmd_gs2c_army_update", Value=0x5604)]
        cmd_gs2c_army_update = 0x5604,
        [ProtoEnum(Name="cmd_c2gs_revenge_army", Value=0x5605)]
        cmd_c2gs_revenge_army = 0x5605,
        [ProtoEnum(Name="cmd_gs2c_revenge_army", Value=0x5606)]
        cmd_gs2c_revenge_army = 0x5606,
        [ProtoEnum(Name="cmd_c2gs_only_friend_list", Value=0x5607)]
        cmd_c2gs_only_friend_list = 0x5607,
        [ProtoEnum(Name="cmd_gs2c_only_friend_list", Value=0x5608)]
        cmd_gs2c_only_friend_list = 0x5608,
        [ProtoEnum(Name="cmd_c2gs_same_map_playerlist", Value=0x5609)]
        cmd_c2gs_same_map_playerlist = 0x5609,
        [ProtoEnum(Name="cmd_gs2c_same_map_playerlist", Value=0x560a)]
        cmd_gs2c_same_map_playerlist = 0x560a,
        /// <summary>
        /// Thirteenth block starts at 0x4e21 (20001); its declared values are 20001 to 20004, then
        /// 20029, 20074, and 20030 to 20034.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_variant_data_set", Value=0x4e21)]
        cmd_gs2c_variant_data_set = 0x4e21,
        [ProtoEnum(Name="cmd_gs2c_active_info", Value=0x4e22)]
        cmd_gs2c_active_info = 0x4e22,
        [ProtoEnum(Name="cmd_c2gs_new_handler_guide", Value=0x4e23)]
        cmd_c2gs_new_handler_guide = 0x4e23,
        [ProtoEnum(Name="cmd_gs2c_new_handler_guide", Value=0x4e24)]
        cmd_gs2c_new_handler_guide = 0x4e24,
        /// <summary>
        /// cmd_c2gs_heart_beat at 0x4e3d is 20029, a jump of 25 from 0x4e24; it is a different
        /// member from CMD_C2LS_Heart at 10020.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_heart_beat", Value=0x4e3d)]
        cmd_c2gs_heart_beat = 0x4e3d,
        /// <summary>
        /// cmd_gs2c_servertime is 0x4e6a (20074) yet is declared between 20029 and 20030, so
        /// reading the list in order does not give rising values here.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_servertime", Value=0x4e6a)]
        cmd_gs2c_servertime = 0x4e6a,
        /// <summary>
        /// Declaration resumes the sequence at 0x4e3e (20030) and runs to 0x4e42 (20034).
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_kick_out", Value=0x4e3e)]
        cmd_gs2c_kick_out = 0x4e3e,
        [ProtoEnum(Name="cmd_c2gs_query_or_set_comment", Value=0x4e3f)]
        cmd_c2gs_query_or_set_comment = 0x4e3f,
        [ProtoEnum(Name="cmd_gs2c_return_comment_link", Value=0x4e40)]
        cmd_gs2c_return_comment_link = 0x4e40,
        [ProtoEnum(Name="cmd_gs2c_pay_rank_info", Value=0x4e41)]
        cmd_gs2c_pay_rank_info = 0x4e41,
        [ProtoEnum(Name="cmd_gs2c_pay_rank_charge", Value=0x4e42)]
        cmd_gs2c_pay_rank_charge = 0x4e42,
        /// <summary>
        /// Fourteenth block, 0x6979 to 0x69af (27001 to 27055), fifty-five members with no unused
        /// value.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_get_online_award", Value=0x6979)]
        cmd_c2gs_get_online_award = 0x6979,
        [ProtoEnum(Name="cmd_gs2c_get_online_award", Value=0x697a)]
        cmd_gs2c_get_online_award = 0x697a,
        [ProtoEnum(Name="cmd_gs2c_reset_online_award", Value=0x697b)]
        cmd_gs2c_reset_online_award = 0x697b,
        [ProtoEnum(Name="cmd_c2gs_get_sign_in_award", Value=0x697c)]
        cmd_c2gs_get_sign_in_award = 0x697c,
        [ProtoEnum(Name="cmd_gs2c_get_sign_in_award", Value=0x697d)]
        cmd_gs2c_get_sign_in_award = 0x697d,
        [ProtoEnum(Name="cmd_gs2c_reset_sign_in_award", Value=0x697e)]
        cmd_gs2c_reset_sign_in_award = 0x697e,
        /// <summary>
        /// cmd_gs2c_continue_sign_in_award at 0x697f (27007) is a third gs2c member in the sign-in
        /// run, after the get reply at 27005 and the reset at 27006.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_continue_sign_in_award", Value=0x697f)]
        cmd_gs2c_continue_sign_in_award = 0x697f,
        [ProtoEnum(Name="cmd_c2gs_get_active_award", Value=0x6980)]
        cmd_c2gs_get_active_award = 0x6980,
        [ProtoEnum(Name="cmd_gs2c_get_active_award", Value=0x6981)]
        cmd_gs2c_get_active_award = 0x6981,
        /// <summary>
        /// First lucky turntable group, 0x6982 to 0x6984 (27010 to 27012): an info member, a
        /// request and a reply sharing the bare suffix lucky_turntable.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_lucky_turntable_info", Value=0x6982)]
        cmd_gs2c_lucky_turntable_info = 0x6982,
        [ProtoEnum(Name="cmd_c2gs_lucky_turntable", Value=0x6983)]
        cmd_c2gs_lucky_turntable = 0x6983,
        [ProtoEnum(Name="cmd_gs2c_lucky_turntable", Value=0x6984)]
        cmd_gs2c_lucky_turntable = 0x6984,
        /// <summary>
        /// Daily goal members at 27013 and 27014 are a full set followed by an update, the same
        /// shape as the boss info pair in the 13001 block.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_all_daily_goal_info", Value=0x6985)]
        cmd_gs2c_all_daily_goal_info = 0x6985,
        [ProtoEnum(Name="cmd_gs2c_daily_goal_info_update", Value=0x6986)]
        cmd_gs2c_daily_goal_info_update = 0x6986,
        [ProtoEnum(Name="cmd_c2gs_get_liveness_award", Value=0x6987)]
        cmd_c2gs_get_liveness_award = 0x6987,
        [ProtoEnum(Name="cmd_gs2c_get_liveness_award", Value=0x6988)]
        cmd_gs2c_get_liveness_award = 0x6988,
        [ProtoEnum(Name="cmd_gs2c_activity_prize", Value=0x6989)]
        cmd_gs2c_activity_prize = 0x6989,
        [ProtoEnum(Name="cmd_gs2c_activity_map_award", Value=0x698a)]
        cmd_gs2c_activity_map_award = 0x698a,
        [ProtoEnum(Name="cmd_gs2c_activity_map_award_update", Value=0x698b)]
        cmd_gs2c_activity_map_award_update = 0x698b,
        [ProtoEnum(Name="cmd_gs2c_activity_data", Value=0x698c)]
        cmd_gs2c_activity_data = 0x698c,
        /// <summary>
        /// Discount shop and score members from 0x698d to 0x6999 (27021 to 27033) follow the
        /// c2gs-then-gs2c pattern, except score_update at 27029, which is gs2c only.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_discount_shop_op", Value=0x698d)]
        cmd_c2gs_discount_shop_op = 0x698d,
        [ProtoEnum(Name="cmd_gs2c_discount_shop_op", Value=0x698e)]
        cmd_gs2c_discount_shop_op = 0x698e,
        [ProtoEnum(Name="cmd_c2gs_discount_shop_buy", Value=0x698f)]
        cmd_c2gs_discount_shop_buy = 0x698f,
        [ProtoEnum(Name="cmd_gs2c_discount_shop_buy", Value=0x6990)]
        cmd_gs2c_discount_shop_buy = 0x6990,
        [ProtoEnum(Name="cmd_c2gs_score_open", Value=0x6991)]
        cmd_c2gs_score_open = 0x6991,
        [ProtoEnum(Name="cmd_gs2c_score_open", Value=0x6992)]
        cmd_gs2c_score_open = 0x6992,
        [ProtoEnum(Name="cmd_c2gs_score_rotate", Value=0x6993)]
        cmd_c2gs_score_rotate = 0x6993,
        [ProtoEnum(Name="cmd_gs2c_score_rotate", Value=0x6994)]
        cmd_gs2c_score_rotate = 0x6994,
        [ProtoEnum(Name="cmd_gs2c_score_update", Value=0x6995)]
        cmd_gs2c_score_update = 0x6995,
        [ProtoEnum(Name="cmd_c2gs_score_shop_open", Value=0x6996)]
        cmd_c2gs_score_shop_open = 0x6996,
        [ProtoEnum(Name="cmd_gs2c_score_shop_open", Value=0x6997)]
        cmd_gs2c_score_shop_open = 0x6997,
        [ProtoEnum(Name="cmd_c2gs_score_shop_buy", Value=0x6998)]
        cmd_c2gs_score_shop_buy = 0x6998,
        [ProtoEnum(Name="cmd_gs2c_score_shop_buy", Value=0x6999)]
        cmd_gs2c_score_shop_buy = 0x6999,
        /// <summary>
        /// Second lucky turntable group, 0x699a to 0x69a2 (27034 to 27042); it does not reuse the
        /// 27010 to 27012 values, so both groups coexist as separate members.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_lucky_turntable_depot_init", Value=0x699a)]
        cmd_gs2c_lucky_turntable_depot_init = 0x699a,
        [ProtoEnum(Name="cmd_c2gs_lucky_turntable_init", Value=0x699b)]
        cmd_c2gs_lucky_turntable_init = 0x699b,
        [ProtoEnum(Name="cmd_gs2c_lucky_turntable_init", Value=0x699c)]
        cmd_gs2c_lucky_turntable_init = 0x699c,
        [ProtoEnum(Name="cmd_c2gs_lucky_turntable_start", Value=0x699d)]
        cmd_c2gs_lucky_turntable_start = 0x699d,
        [ProtoEnum(Name="cmd_gs2c_lucky_turntable_start", Value=0x699e)]
        cmd_gs2c_lucky_turntable_start = 0x699e,
        [ProtoEnum(Name="cmd_c2gs_lucky_turntable_end", Value=0x699f)]
        cmd_c2gs_lucky_turntable_end = 0x699f,
        [ProtoEnum(Name="cmd_gs2c_lucky_turntable_end", Value=0x69a0)]
        cmd_gs2c_lucky_turntable_end = 0x69a0,
        [ProtoEnum(Name="cmd_gs2c_lucky_turntable_record", Value=0x69a1)]
        cmd_gs2c_lucky_turntable_record = 0x69a1,
        [ProtoEnum(Name="cmd_gs2c_lucky_turntable_rank", Value=0x69a2)]
        cmd_gs2c_lucky_turntable_rank = 0x69a2,
        /// <summary>
        /// Treasure members run 0x69a3 to 0x69af (27043 to 27055), mixing hunt and exchange
        /// families and ending with two gs2c record members.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_treasure_hunt_depot_init", Value=0x69a3)]
        cmd_gs2c_treasure_hunt_depot_init = 0x69a3,
        [ProtoEnum(Name="cmd_c2gs_treasure_hunt_init", Value=0x69a4)]
        cmd_c2gs_treasure_hunt_init = 0x69a4,
        [ProtoEnum(Name="cmd_gs2c_treasure_hunt_init", Value=0x69a5)]
        cmd_gs2c_treasure_hunt_init = 0x69a5,
        [ProtoEnum(Name="cmd_c2gs_treasure_exchange_init", Value=0x69a6)]
        cmd_c2gs_treasure_exchange_init = 0x69a6,
        [ProtoEnum(Name="cmd_gs2c_treasure_exchange_init", Value=0x69a7)]
        cmd_gs2c_treasure_exchange_init = 0x69a7,
        [ProtoEnum(Name="cmd_c2gs_treasure_exchange", Value=0x69a8)]
        cmd_c2gs_treasure_exchange = 0x69a8,
        [ProtoEnum(Name="cmd_gs2c_treasure_exchange", Value=0x69a9)]
        cmd_gs2c_treasure_exchange = 0x69a9,
        [ProtoEnum(Name="cmd_c2gs_treasure_hunt_start", Value=0x69aa)]
        cmd_c2gs_treasure_hunt_start = 0x69aa,
        [ProtoEnum(Name="cmd_gs2c_treasure_hunt_start", Value=0x69ab)]
        cmd_gs2c_treasure_hunt_start = 0x69ab,
        [ProtoEnum(Name="cmd_c2gs_treasure_hunt_end", Value=0x69ac)]
        cmd_c2gs_treasure_hunt_end = 0x69ac,
        [ProtoEnum(Name="cmd_gs2c_treasure_hunt_end", Value=0x69ad)]
        cmd_gs2c_treasure_hunt_end = 0x69ad,
        [ProtoEnum(Name="cmd_gs2c_treasure_hunt_record", Value=0x69ae)]
        cmd_gs2c_treasure_hunt_record = 0x69ae,
        [ProtoEnum(Name="cmd_gs2c_treasure_exchange_record", Value=0x69af)]
        cmd_gs2c_treasure_exchange_record = 0x69af,
        /// <summary>
        /// Fifteenth block, 0x5dc1 to 0x5dc6 (24001 to 24006); the first two members are gs2c, then
        /// two request/reply pairs follow.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_mail_info", Value=0x5dc1)]
        cmd_gs2c_mail_info = 0x5dc1,
        [ProtoEnum(Name="cmd_gs2c_all_mails", Value=0x5dc2)]
        cmd_gs2c_all_mails = 0x5dc2,
        [ProtoEnum(Name="cmd_c2gs_mail_op", Value=0x5dc3)]
        cmd_c2gs_mail_op = 0x5dc3,
        [ProtoEnum(Name="cmd_gs2c_mail_op", Value=0x5dc4)]
        cmd_gs2c_mail_op = 0x5dc4,
        [ProtoEnum(Name="cmd_c2gs_get_mail_items", Value=0x5dc5)]
        cmd_c2gs_get_mail_items = 0x5dc5,
        [ProtoEnum(Name="cmd_gs2c_get_mail_items", Value=0x5dc6)]
        cmd_gs2c_get_mail_items = 0x5dc6,
        /// <summary>
        /// Sixteenth block, 0x6591 to 0x659c (26001 to 26012): every odd value is a c2gs member and
        /// the next even value is the gs2c member with the same suffix.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_auction_open", Value=0x6591)]
        cmd_c2gs_auction_open = 0x6591,
        [ProtoEnum(Name="cmd_gs2c_auction_open", Value=0x6592)]
        cmd_gs2c_auction_open = 0x6592,
        [ProtoEnum(Name="cmd_c2gs_auction_search", Value=0x6593)]
        cmd_c2gs_auction_search = 0x6593,
        [ProtoEnum(Name="cmd_gs2c_auction_search", Value=0x6594)]
        cmd_gs2c_auction_search = 0x6594,
        [ProtoEnum(Name="cmd_c2gs_auction_flip", Value=0x6595)]
        cmd_c2gs_auction_flip = 0x6595,
        [ProtoEnum(Name="cmd_gs2c_auction_flip", Value=0x6596)]
        cmd_gs2c_auction_flip = 0x6596,
        [ProtoEnum(Name="cmd_c2gs_auction_up", Value=0x6597)]
        cmd_c2gs_auction_up = 0x6597,
        [ProtoEnum(Name="cmd_gs2c_auction_up", Value=0x6598)]
        cmd_gs2c_auction_up = 0x6598,
        [ProtoEnum(Name="cmd_c2gs_auction_down", Value=0x6599)]
        cmd_c2gs_auction_down = 0x6599,
        [ProtoEnum(Name="cmd_gs2c_auction_down", Value=0x659a)]
        cmd_gs2c_auction_down = 0x659a,
        [ProtoEnum(Name="cmd_c2gs_auction_buy", Value=0x659b)]
        cmd_c2gs_auction_buy = 0x659b,
        [ProtoEnum(Name="cmd_gs2c_auction_buy", Value=0x659c)]
        cmd_gs2c_auction_buy = 0x659c,
        /// <summary>
        /// Seventeenth block, 0x6d61 to 0x6d69 (28001 to 28009); the last member,
        /// cmd_c2gs_buy_fund, is c2gs only.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_rank_open", Value=0x6d61)]
        cmd_c2gs_rank_open = 0x6d61,
        [ProtoEnum(Name="cmd_gs2c_rank_open", Value=0x6d62)]
        cmd_gs2c_rank_open = 0x6d62,
        [ProtoEnum(Name="cmd_c2gs_rank_look", Value=0x6d63)]
        cmd_c2gs_rank_look = 0x6d63,
        [ProtoEnum(Name="cmd_gs2c_rank_look", Value=0x6d64)]
        cmd_gs2c_rank_look = 0x6d64,
        [ProtoEnum(Name="cmd_c2gs_rank_flip", Value=0x6d65)]
        cmd_c2gs_rank_flip = 0x6d65,
        [ProtoEnum(Name="cmd_gs2c_rank_flip", Value=0x6d66)]
        cmd_gs2c_rank_flip = 0x6d66,
        [ProtoEnum(Name="cmd_c2gs_rank_reward_info", Value=0x6d67)]
        cmd_c2gs_rank_reward_info = 0x6d67,
        [ProtoEnum(Name="cmd_gs2c_rank_reward_info", Value=0x6d68)]
        cmd_gs2c_rank_reward_info = 0x6d68,
        [ProtoEnum(Name="cmd_c2gs_buy_fund", Value=0x6d69)]
        cmd_c2gs_buy_fund = 0x6d69,
        /// <summary>
        /// Eighteenth and largest block, 0x7149 (29001) up to 0x719c (29084). Values 0x7149 to
        /// 0x7170 are declared in order; after them come 0x717b to 0x7180, then 0x7171 to 0x717a,
        /// then 0x7183 onward. 0x7181, 0x7182, 0x7187 and 0x7188 are not used.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_get_league_list", Value=0x7149)]
        cmd_c2gs_get_league_list = 0x7149,
        [ProtoEnum(Name="cmd_gs2c_get_league_list", Value=0x714a)]
        cmd_gs2c_get_league_list = 0x714a,
        [ProtoEnum(Name="cmd_c2gs_create_league", Value=0x714b)]
        cmd_c2gs_create_league = 0x714b,
        [ProtoEnum(Name="cmd_gs2c_create_league", Value=0x714c)]
        cmd_gs2c_create_league = 0x714c,
        [ProtoEnum(Name="cmd_c2gs_get_league_info", Value=0x714d)]
        cmd_c2gs_get_league_info = 0x714d,
        [ProtoEnum(Name="cmd_gs2c_get_league_info", Value=0x714e)]
        cmd_gs2c_get_league_info = 0x714e,
        [ProtoEnum(Name="cmd_c2gs_get_league_member", Value=0x714f)]
        cmd_c2gs_get_league_member = 0x714f,
        [ProtoEnum(Name="cmd_gs2c_get_league_member", Value=0x7150)]
        cmd_gs2c_get_league_member = 0x7150,
        [ProtoEnum(Name="cmd_c2gs_apply_league", Value=0x7151)]
        cmd_c2gs_apply_league = 0x7151,
        [ProtoEnum(Name="cmd_gs2c_apply_league", Value=0x7152)]
        cmd_gs2c_apply_league = 0x7152,
        [ProtoEnum(Name="cmd_c2gs_open_apply_league", Value=0x7153)]
        cmd_c2gs_open_apply_league = 0x7153,
        [ProtoEnum(Name="cmd_gs2c_open_apply_league", Value=0x7154)]
        cmd_gs2c_open_apply_league = 0x7154,
        [ProtoEnum(Name="cmd_c2gs_apply_op_league", Value=0x7155)]
        cmd_c2gs_apply_op_league = 0x7155,
        [ProtoEnum(Name="cmd_gs2c_apply_op_league", Value=0x7156)]
        cmd_gs2c_apply_op_league = 0x7156,
        [ProtoEnum(Name="cmd_c2gs_op_role_league", Value=0x7157)]
        cmd_c2gs_op_role_league = 0x7157,
        [ProtoEnum(Name="cmd_gs2c_op_role_league", Value=0x7158)]
        cmd_gs2c_op_role_league = 0x7158,
        [ProtoEnum(Name="cmd_c2gs_change_leader_league", Value=0x7159)]
        cmd_c2gs_change_leader_league = 0x7159,
        [ProtoEnum(Name="cmd_gs2c_change_leader_league", Value=0x715a)]
        cmd_gs2c_change_leader_league = 0x715a,
        /// <summary>
        /// cmd_c2gs_announcement_league at 0x715b (29019) has no gs2c member next to it; the
        /// following devote pair is 29020 and 29021.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_announcement_league", Value=0x715b)]
        cmd_c2gs_announcement_league = 0x715b,
        [ProtoEnum(Name="cmd_c2gs_devote_league", Value=0x715c)]
        cmd_c2gs_devote_league = 0x715c,
        [ProtoEnum(Name="cmd_gs2c_devote_league", Value=0x715d)]
        cmd_gs2c_devote_league = 0x715d,
        [ProtoEnum(Name="cmd_c2gs_manager_league", Value=0x715e)]
        cmd_c2gs_manager_league = 0x715e,
        [ProtoEnum(Name="cmd_c2gs_open_copy_league", Value=0x715f)]
        cmd_c2gs_open_copy_league = 0x715f,
        [ProtoEnum(Name="cmd_gs2c_open_copy_league", Value=0x7160)]
        cmd_gs2c_open_copy_league = 0x7160,
        [ProtoEnum(Name="cmd_c2gs_copy_league", Value=0x7161)]
        cmd_c2gs_copy_league = 0x7161,
        [ProtoEnum(Name="cmd_gs2c_copy_league", Value=0x7162)]
        cmd_gs2c_copy_league = 0x7162,
        [ProtoEnum(Name="cmd_c2gs_pre_enter_league", Value=0x7163)]
        cmd_c2gs_pre_enter_league = 0x7163,
        [ProtoEnum(Name="cmd_gs2c_pre_enter_league", Value=0x7164)]
        cmd_gs2c_pre_enter_league = 0x7164,
        [ProtoEnum(Name="cmd_c2gs_enter_league", Value=0x7165)]
        cmd_c2gs_enter_league = 0x7165,
        [ProtoEnum(Name="cmd_gs2c_enter_league", Value=0x7166)]
        cmd_gs2c_enter_league = 0x7166,
        [ProtoEnum(Name="cmd_c2gs_level_up_league", Value=0x7167)]
        cmd_c2gs_level_up_league = 0x7167,
        [ProtoEnum(Name="cmd_gs2c_level_up_league", Value=0x7168)]
        cmd_gs2c_level_up_league = 0x7168,
        [ProtoEnum(Name="cmd_c2gs_get_leagueshop_items", Value=0x7169)]
        cmd_c2gs_get_leagueshop_items = 0x7169,
        [ProtoEnum(Name="cmd_gs2c_get_leagueshop_items", Value=0x716a)]
        cmd_gs2c_get_leagueshop_items = 0x716a,
        /// <summary>
        /// cmd_c2gs_leagueshop_buy is 0x716b (29027) but its same-suffix gs2c member is 0x716e
        /// (29030), with the leaguebuilding pair in between.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_leagueshop_buy", Value=0x716b)]
        cmd_c2gs_leagueshop_buy = 0x716b,
        [ProtoEnum(Name="cmd_c2gs_level_up_leaguebuilding", Value=0x716c)]
        cmd_c2gs_level_up_leaguebuilding = 0x716c,
        [ProtoEnum(Name="cmd_gs2c_level_up_leaguebuilding", Value=0x716d)]
        cmd_gs2c_level_up_leaguebuilding = 0x716d,
        [ProtoEnum(Name="cmd_gs2c_leagueshop_buy", Value=0x716e)]
        cmd_gs2c_leagueshop_buy = 0x716e,
        [ProtoEnum(Name="cmd_c2gs_open_league_auction", Value=0x716f)]
        cmd_c2gs_open_league_auction = 0x716f,
        [ProtoEnum(Name="cmd_gs2c_open_league_auction", Value=0x7170)]
        cmd_gs2c_open_league_auction = 0x7170,
        /// <summary>
        /// 0x717b (29051) is declared right after 0x7170 (29040); the ten values between them
        /// belong to the shabake members declared further down.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_league_auction", Value=0x717b)]
        cmd_c2gs_league_auction = 0x717b,
        [ProtoEnum(Name="cmd_gs2c_league_auction", Value=0x717c)]
        cmd_gs2c_league_auction = 0x717c,
        /// <summary>
        /// Three gs2c members at 0x717d to 0x717f (29053 to 29055) cover add, update and delete;
        /// 0x7180 (29056) then closes the auction run with a c2gs member.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_league_auction_add", Value=0x717d)]
        cmd_gs2c_league_auction_add = 0x717d,
        [ProtoEnum(Name="cmd_gs2c_league_auction_update", Value=0x717e)]
        cmd_gs2c_league_auction_update = 0x717e,
        [ProtoEnum(Name="cmd_gs2c_league_auction_del", Value=0x717f)]
        cmd_gs2c_league_auction_del = 0x717f,
        [ProtoEnum(Name="cmd_c2gs_close_league_auction", Value=0x7180)]
        cmd_c2gs_close_league_auction = 0x7180,
        /// <summary>
        /// 0x7171 is 29041; these shabake members, declared after 29056, fill the range 29041 to
        /// 29050 exactly.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_shabake_war_host", Value=0x7171)]
        cmd_c2gs_shabake_war_host = 0x7171,
        [ProtoEnum(Name="cmd_gs2c_shabake_war_host", Value=0x7172)]
        cmd_gs2c_shabake_war_host = 0x7172,
        [ProtoEnum(Name="cmd_c2gs_apply_shabake_war", Value=0x7173)]
        cmd_c2gs_apply_shabake_war = 0x7173,
        [ProtoEnum(Name="cmd_gs2c_apply_shabake_war", Value=0x7174)]
        cmd_gs2c_apply_shabake_war = 0x7174,
        [ProtoEnum(Name="cmd_c2gs_shabake_war_apply_list", Value=0x7175)]
        cmd_c2gs_shabake_war_apply_list = 0x7175,
        [ProtoEnum(Name="cmd_gs2c_shabake_war_apply_list", Value=0x7176)]
        cmd_gs2c_shabake_war_apply_list = 0x7176,
        [ProtoEnum(Name="cmd_c2gs_get_shabake_war_award", Value=0x7177)]
        cmd_c2gs_get_shabake_war_award = 0x7177,
        [ProtoEnum(Name="cmd_gs2c_get_shabake_war_award", Value=0x7178)]
        cmd_gs2c_get_shabake_war_award = 0x7178,
        [ProtoEnum(Name="cmd_gs2c_shabake_info", Value=0x7179)]
        cmd_gs2c_shabake_info = 0x7179,
        [ProtoEnum(Name="cmd_gs2c_update_shabake_info", Value=0x717a)]
        cmd_gs2c_update_shabake_info = 0x717a,
        /// <summary>
        /// 0x7183 (29059) follows 0x717a in declaration and 0x7180 in value, leaving 0x7181 and
        /// 0x7182 unnamed.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_league_open_building_skill", Value=0x7183)]
        cmd_c2gs_league_open_building_skill = 0x7183,
        [ProtoEnum(Name="cmd_gs2c_league_open_building_skill", Value=0x7184)]
        cmd_gs2c_league_open_building_skill = 0x7184,
        [ProtoEnum(Name="cmd_c2gs_league_lv_building_skill", Value=0x7185)]
        cmd_c2gs_league_lv_building_skill = 0x7185,
        [ProtoEnum(Name="cmd_gs2c_league_lv_building_skill", Value=0x7186)]
        cmd_gs2c_league_lv_building_skill = 0x7186,
        /// <summary>
        /// 0x7189 (29065) follows 0x7186, leaving 0x7187 and 0x7188 unnamed; from here to 0x719c
        /// the values are contiguous.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_league_lv_cjg", Value=0x7189)]
        cmd_c2gs_league_lv_cjg = 0x7189,
        [ProtoEnum(Name="cmd_gs2c_league_lv_cjg", Value=0x718a)]
        cmd_gs2c_league_lv_cjg = 0x718a,
        [ProtoEnum(Name="cmd_c2gs_worship_info", Value=0x718b)]
        cmd_c2gs_worship_info = 0x718b,
        [ProtoEnum(Name="cmd_gs2c_worship_info", Value=0x718c)]
        cmd_gs2c_worship_info = 0x718c,
        /// <summary>
        /// cmd_c2gs_worship_operation at 0x718d (29069) is answered in name by
        /// cmd_gs2c_worship_state at 29070, so suffixes differ within this pair.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_worship_operation", Value=0x718d)]
        cmd_c2gs_worship_operation = 0x718d,
        [ProtoEnum(Name="cmd_gs2c_worship_state", Value=0x718e)]
        cmd_gs2c_worship_state = 0x718e,
        [ProtoEnum(Name="cmd_c2gs_league_warehouse", Value=0x718f)]
        cmd_c2gs_league_warehouse = 0x718f,
        [ProtoEnum(Name="cmd_gs2c_league_warehouse", Value=0x7190)]
        cmd_gs2c_league_warehouse = 0x7190,
        [ProtoEnum(Name="cmd_c2gs_league_warehouse_up", Value=0x7191)]
        cmd_c2gs_league_warehouse_up = 0x7191,
        [ProtoEnum(Name="cmd_gs2c_league_warehouse_up", Value=0x7192)]
        cmd_gs2c_league_warehouse_up = 0x7192,
        [ProtoEnum(Name="cmd_c2gs_league_warehouse_buy", Value=0x7193)]
        cmd_c2gs_league_warehouse_buy = 0x7193,
        [ProtoEnum(Name="cmd_gs2c_league_warehouse_buy", Value=0x7194)]
        cmd_gs2c_league_warehouse_buy = 0x7194,
        [ProtoEnum(Name="cmd_c2gs_league_warehouse_recover", Value=0x7195)]
        cmd_c2gs_league_warehouse_recover = 0x7195,
        [ProtoEnum(Name="cmd_gs2c_league_warehouse_recover", Value=0x7196)]
        cmd_gs2c_league_warehouse_recover = 0x7196,
        [ProtoEnum(Name="cmd_c2gs_league_warehouse_log", Value=0x7197)]
        cmd_c2gs_league_warehouse_log = 0x7197,
        [ProtoEnum(Name="cmd_gs2c_league_warehouse_log", Value=0x7198)]
        cmd_gs2c_league_warehouse_log = 0x7198,
        [ProtoEnum(Name="cmd_c2gs_league_warehouse_level", Value=0x7199)]
        cmd_c2gs_league_warehouse_level = 0x7199,
        [ProtoEnum(Name="cmd_gs2c_league_warehouse_level", Value=0x719a)]
        cmd_gs2c_league_warehouse_level = 0x719a,
        [ProtoEnum(Name="cmd_c2gs_get_league_member_for_team", Value=0x719b)]
        cmd_c2gs_get_league_member_for_team = 0x719b,
        [ProtoEnum(Name="cmd_gs2c_get_league_member_for_team", Value=0x719c)]
        cmd_gs2c_get_league_member_for_team = 0x719c,
        /// <summary>
        /// Nineteenth block, 0x7531 to 0x753e (30001 to 30014); end_arena at 30007 is gs2c only.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_open_arena", Value=0x7531)]
        cmd_c2gs_open_arena = 0x7531,
        [ProtoEnum(Name="cmd_gs2c_open_arena", Value=0x7532)]
        cmd_gs2c_open_arena = 0x7532,
        [ProtoEnum(Name="cmd_c2gs_begin_start_arena", Value=0x7533)]
        cmd_c2gs_begin_start_arena = 0x7533,
        [ProtoEnum(Name="cmd_gs2c_begin_start_arena", Value=0x7534)]
        cmd_gs2c_begin_start_arena = 0x7534,
        [ProtoEnum(Name="cmd_c2gs_start_arena", Value=0x7535)]
        cmd_c2gs_start_arena = 0x7535,
        [ProtoEnum(Name="cmd_gs2c_start_arena", Value=0x7536)]
        cmd_gs2c_start_arena = 0x7536,
        [ProtoEnum(Name="cmd_gs2c_end_arena", Value=0x7537)]
        cmd_gs2c_end_arena = 0x7537,
        [ProtoEnum(Name="cmd_c2gs_buy_challenge_arena", Value=0x7538)]
        cmd_c2gs_buy_challenge_arena = 0x7538,
        [ProtoEnum(Name="cmd_gs2c_buy_challenge_arena", Value=0x7539)]
        cmd_gs2c_buy_challenge_arena = 0x7539,
        [ProtoEnum(Name="cmd_c2gs_change_arena", Value=0x753a)]
        cmd_c2gs_change_arena = 0x753a,
        [ProtoEnum(Name="cmd_gs2c_change_arena", Value=0x753b)]
        cmd_gs2c_change_arena = 0x753b,
        /// <summary>
        /// The three mirror members at 0x753c to 0x753e (30012 to 30014) are consecutive c2gs
        /// members with no gs2c member in the block.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_mirror_move", Value=0x753c)]
        cmd_c2gs_mirror_move = 0x753c,
        [ProtoEnum(Name="cmd_c2gs_mirror_stop_move", Value=0x753d)]
        cmd_c2gs_mirror_stop_move = 0x753d,
        [ProtoEnum(Name="cmd_c2gs_mirror_use_skill", Value=0x753e)]
        cmd_c2gs_mirror_use_skill = 0x753e,
        /// <summary>
        /// Twentieth block, 0x7919 to 0x7922 (31001 to 31010), contiguous; the last four members
        /// are gs2c only.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_pre_enter_map_activity", Value=0x7919)]
        cmd_c2gs_pre_enter_map_activity = 0x7919,
        [ProtoEnum(Name="cmd_gs2c_pre_enter_map_activity", Value=0x791a)]
        cmd_gs2c_pre_enter_map_activity = 0x791a,
        [ProtoEnum(Name="cmd_c2gs_enter_map_activity", Value=0x791b)]
        cmd_c2gs_enter_map_activity = 0x791b,
        [ProtoEnum(Name="cmd_gs2c_enter_map_activity", Value=0x791c)]
        cmd_gs2c_enter_map_activity = 0x791c,
        [ProtoEnum(Name="cmd_c2gs_buy_map_exp", Value=0x791d)]
        cmd_c2gs_buy_map_exp = 0x791d,
        [ProtoEnum(Name="cmd_gs2c_buy_map_exp", Value=0x791e)]
        cmd_gs2c_buy_map_exp = 0x791e,
        [ProtoEnum(Name="cmd_gs2c_contest_field_info", Value=0x791f)]
        cmd_gs2c_contest_field_info = 0x791f,
        [ProtoEnum(Name="cmd_gs2c_contest_killed_name", Value=0x7920)]
        cmd_gs2c_contest_killed_name = 0x7920,
        [ProtoEnum(Name="cmd_gs2c_exp_coin_map", Value=0x7921)]
        cmd_gs2c_exp_coin_map = 0x7921,
        [ProtoEnum(Name="cmd_gs2c_update_exp_coin_map", Value=0x7922)]
        cmd_gs2c_update_exp_coin_map = 0x7922,
        /// <summary>
        /// Last block starts at 0x7d01 (32001) and runs contiguously to 0x7d0a (32010), then jumps
        /// to 0x7d37 and continues to 0x7d4a.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_offline_exp", Value=0x7d01)]
        cmd_gs2c_offline_exp = 0x7d01,
        [ProtoEnum(Name="cmd_c2gs_get_offline_exp", Value=0x7d02)]
        cmd_c2gs_get_offline_exp = 0x7d02,
        [ProtoEnum(Name="cmd_gs2c_get_offline_exp", Value=0x7d03)]
        cmd_gs2c_get_offline_exp = 0x7d03,
        [ProtoEnum(Name="cmd_c2gs_open_title", Value=0x7d04)]
        cmd_c2gs_open_title = 0x7d04,
        [ProtoEnum(Name="cmd_gs2c_open_title", Value=0x7d05)]
        cmd_gs2c_open_title = 0x7d05,
        [ProtoEnum(Name="cmd_c2gs_change_title", Value=0x7d06)]
        cmd_c2gs_change_title = 0x7d06,
        [ProtoEnum(Name="cmd_gs2c_get_title", Value=0x7d07)]
        cmd_gs2c_get_title = 0x7d07,
        [ProtoEnum(Name="cmd_c2gs_cdk_code", Value=0x7d08)]
        cmd_c2gs_cdk_code = 0x7d08,
        [ProtoEnum(Name="cmd_gs2c_announcement", Value=0x7d09)]
        cmd_gs2c_announcement = 0x7d09,
        [ProtoEnum(Name="cmd_c2gs_distinguished_guest", Value=0x7d0a)]
        cmd_c2gs_distinguished_guest = 0x7d0a,
        /// <summary>
        /// 0x7d37 is 32055, which is 45 above 0x7d0a; values 32011 to 32054 are not named in this
        /// enum.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_bet_lottery", Value=0x7d37)]
        cmd_c2gs_bet_lottery = 0x7d37,
        /// <summary>
        /// Four c2gs members at 0x7d37 to 0x7d3a (32055 to 32058) come before their gs2c
        /// counterparts at 0x7d3b and 0x7d3c, so here replies are not adjacent to requests.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_open_result", Value=0x7d38)]
        cmd_c2gs_open_result = 0x7d38,
        [ProtoEnum(Name="cmd_c2gs_get_result", Value=0x7d39)]
        cmd_c2gs_get_result = 0x7d39,
        [ProtoEnum(Name="cmd_c2gs_manager_result", Value=0x7d3a)]
        cmd_c2gs_manager_result = 0x7d3a,
        [ProtoEnum(Name="cmd_gs2c_open_result", Value=0x7d3b)]
        cmd_gs2c_open_result = 0x7d3b,
        [ProtoEnum(Name="cmd_gs2c_get_result", Value=0x7d3c)]
        cmd_gs2c_get_result = 0x7d3c,
        [ProtoEnum(Name="cmd_gs2c_bet_return", Value=0x7d3d)]
        cmd_gs2c_bet_return = 0x7d3d,
        [ProtoEnum(Name="cmd_gs2c_init_only_period", Value=0x7d3e)]
        cmd_gs2c_init_only_period = 0x7d3e,
        [ProtoEnum(Name="cmd_gs2c_refresh_client", Value=0x7d3f)]
        cmd_gs2c_refresh_client = 0x7d3f,
        [ProtoEnum(Name="cmd_c2gs_init_need", Value=0x7d40)]
        cmd_c2gs_init_need = 0x7d40,
        /// <summary>
        /// The identifier starts with cmd_ and then a digit, which C# allows because the first
        /// character is a letter; the Name string repeats it exactly.
        /// </summary>
        [ProtoEnum(Name="cmd_c2gs_20s_refresh", Value=0x7d41)]
        cmd_c2gs_20s_refresh = 0x7d41,
        [ProtoEnum(Name="cmd_c2gs_receive_box_awards", Value=0x7d42)]
        cmd_c2gs_receive_box_awards = 0x7d42,
        [ProtoEnum(Name="cmd_c2gs_receive_awards", Value=0x7d43)]
        cmd_c2gs_receive_awards = 0x7d43,
        [ProtoEnum(Name="cmd_gs2c_config", Value=0x7d44)]
        cmd_gs2c_config = 0x7d44,
        [ProtoEnum(Name="cmd_gs2c_receive_awards_yes", Value=0x7d45)]
        cmd_gs2c_receive_awards_yes = 0x7d45,
        [ProtoEnum(Name="cmd_gs2c_receive_awards_box", Value=0x7d46)]
        cmd_gs2c_receive_awards_box = 0x7d46,
        [ProtoEnum(Name="cmd_c2gs_buy_limited_item", Value=0x7d47)]
        cmd_c2gs_buy_limited_item = 0x7d47,
        [ProtoEnum(Name="cmd_gs2c_remaind_buy", Value=0x7d48)]
        cmd_gs2c_remaind_buy = 0x7d48,
        [ProtoEnum(Name="cmd_gs2c_progress_by_type", Value=0x7d49)]
        cmd_gs2c_progress_by_type = 0x7d49,
        /// <summary>
        /// 0x7d4a (32074) is the highest value in the enum; it has no trailing comma, so a member
        /// added after it needs one placed here first.
        /// </summary>
        [ProtoEnum(Name="cmd_gs2c_progress_by_id", Value=0x7d4a)]
        cmd_gs2c_progress_by_id = 0x7d4a
    }
}
