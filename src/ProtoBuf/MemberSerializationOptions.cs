using System;

namespace ProtoBuf
{
    /// <summary>
    /// Describes an action that can be applied when serializing or deserializing a member.
    /// </summary>
    [Flags]
    public enum MemberSerializationOptions
    {
        /// <summary>
        /// No serialization hint
        /// </summary>
        None = 0,
        /// <summary>
        /// If there are multiple items, treat them as packed (primitive types only)
        /// </summary>
        Packed = 1,
        /// <summary>
        /// Fail if this value is not found in the stream
        /// </summary>
        Required = 2,
        /// <summary>
        /// Use an object reference - duplicated references can be preserved (not valid for value-types);
        /// this value has no affect when encountered at the type level.
        /// </summary>
        AsReference = 4,
        /// <summary>
        /// Each option is a separate bit because this is a Flags enum, so AsReferenceHasValue can
        /// be combined with AsReference. A new option needs 64, since 1 through 32 are already
        /// taken.
        /// </summary>
        AsReferenceHasValue = 32,
        /// <summary>
        /// Embeds the type information into the stream, allowing usage with types not known in advance;
        /// this value has no affect when encountered at the type level.
        /// </summary>
        DynamicType = 8,
        /// <summary>
        /// If the input defines a value we already have, replace the existing value; this can avoid
        /// the additive behavior that typically applies to lists/etc
        /// </summary>
        OverwriteList = 16
    }
}
