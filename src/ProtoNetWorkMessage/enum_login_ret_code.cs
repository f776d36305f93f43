/*
 * Declares enum_login_ret_code, mapping eight result names to wire values 0 to 7, with
 * LOGIN_SUCCESS at 0.
 */
using ProtoBuf;
namespace ProtoNetWorkMessage
{
    [ProtoContract(Name = @"enum_login_ret_code")]
    public enum enum_login_ret_code
    {
        [ProtoEnum(Name = @"LOGIN_SUCCESS", Value = 0)]
        LOGIN_SUCCESS = 0,
        /// <summary>
        /// The Value in ProtoEnum is what goes on the wire and the Name string is its schema name;
        /// both are kept as spelled, LOGIN_ERE_DATA included.
        /// </summary>
        [ProtoEnum(Name = @"LOGIN_ERE_DATA", Value = 1)]
        LOGIN_ERE_DATA = 1,
        [ProtoEnum(Name = @"LOGIN_ERR_NO_PLAYER", Value = 2)]
        LOGIN_ERR_NO_PLAYER = 2,
        [ProtoEnum(Name = @"LOGIN_ERR_DB", Value = 3)]
        LOGIN_ERR_DB = 3,
        /// <summary>
        /// LOGIN_ERR_1 is value 4; the code gives it no further meaning.
        /// </summary>
        [ProtoEnum(Name = @"LOGIN_ERR_1", Value = 4)]
        LOGIN_ERR_1 = 4,
        [ProtoEnum(Name = @"LOGIN_ERR_PASSWORD", Value = 5)]
        LOGIN_ERR_PASSWORD = 5,
        [ProtoEnum(Name = @"LOGIN_ERR_SERVE", Value = 6)]
        LOGIN_ERR_SERVE = 6,
        [ProtoEnum(Name = @"LOGIN_ERR_SPID", Value = 7)]
        LOGIN_ERR_SPID = 7,
    }
}
