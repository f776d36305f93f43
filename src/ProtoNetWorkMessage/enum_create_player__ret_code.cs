/*
 * Declares enum_create_player__ret_code, mapping five result names to wire values 0 to 4, with
 * CREATE_PLAYER_RTE_SUCCESS at 0.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"enum_create_player__ret_code")]
    public enum enum_create_player__ret_code
    {
        /// <summary>
        /// Value 0 doubles as the enum's default, so a message field of this type that is left
        /// unset reads back as CREATE_PLAYER_RTE_SUCCESS.
        /// </summary>
        [ProtoEnum(Name = @"CREATE_PLAYER_RTE_SUCCESS", Value = 0)]
        CREATE_PLAYER_RTE_SUCCESS = 0,
        [ProtoEnum(Name = @"CREATE_PLAYER_ERR_SEX", Value = 1)]
        CREATE_PLAYER_ERR_SEX = 1,
        [ProtoEnum(Name = @"CREATE_PLAYER_ERR_DATA", Value = 2)]
        CREATE_PLAYER_ERR_DATA = 2,
        [ProtoEnum(Name = @"CREATE_PLAYER_ERR_NAME", Value = 3)]
        CREATE_PLAYER_ERR_NAME = 3,
        [ProtoEnum(Name = @"CREATE_PLAYER_DB_ERR", Value = 4)]
        CREATE_PLAYER_DB_ERR = 4,
    }
}
