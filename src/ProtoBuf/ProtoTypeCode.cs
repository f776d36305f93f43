#pragma warning disable 1591
using System;

namespace ProtoBuf
{
    /// <summary>
    /// Indicates the type of a particular type, to aid with processing of the
    /// value via the Type model. This includes the primitives, and
    /// <see cref="TimeSpan"/> / <see cref="Guid"/> / <see cref="Uri"/>,
    /// plus indicators for "unknown" or "general".
    /// </summary>
    /// <remarks>The primitives are explicitly included even though they have a 1:1
    /// match with the framework enumeration <see cref="TypeCode"/>
    /// as this allows us to later extend the model to use other intrinsic
    /// data-types.</remarks>
    /// <seealso cref="TypeCode"/>
    internal enum ProtoTypeCode
    {
        /// <summary>
        /// Each member equals its System.TypeCode value, with Object read as Unknown, so a TypeCode
        /// converts here by a plain cast.
        /// </summary>
        Empty = TypeCode.Empty,
        // Fully intrinsic
        Unknown = TypeCode.Object,
        Boolean = TypeCode.Boolean,
        Char = TypeCode.Char,
        SByte = TypeCode.SByte,
        Byte = TypeCode.Byte,
        Int16 = TypeCode.Int16,
        UInt16 = TypeCode.UInt16,
        Int32 = TypeCode.Int32,
        UInt32 = TypeCode.UInt32,
        Int64 = TypeCode.Int64,
        UInt64 = TypeCode.UInt64,
        Single = TypeCode.Single,
        Double = TypeCode.Double,
        Decimal = TypeCode.Decimal,
        DateTime = TypeCode.DateTime,
        String = TypeCode.String,

        // The primitive types which **aren't** included are as follows:
        // * DBNull: since this is a database-related thing, it isn't meaningful

        TimeSpan = 100,
        /// <summary>
        /// These extra codes start at 100, above every TypeCode value, so the two ranges never
        /// collide. New codes continue from 105.
        /// </summary>
        ByteArray = 101,
        Guid = 102,
        Uri = 103,
        Type = 104,
    }
}
