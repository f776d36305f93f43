namespace ProtoBuf
{
    /// <summary>
    /// Indicates the underlying proto serialization type to be expected;
    /// this information is required when using the <see cref="ProtoReader"/>.
    /// </summary>
    public enum WireType
    {
        /// <summary>
        /// Represents an error condition
        /// </summary>
        None = -1,
        /// <summary>
        /// Base-128 variable-length encoding
        /// </summary>
        Variant = 0,
        /// <summary>
        /// Fixed-length 64-bit encoding
        /// </summary>
        Fixed64 = 1,
        /// <summary>
        /// Length-prefixed string encoding
        /// </summary>
        String = 2,
        /// <summary>
        /// Indicates the start of a group
        /// </summary>
        StartGroup = 3,
        /// <summary>
        /// Indicates the end of a group
        /// </summary>
        EndGroup = 4,
        /// <summary>
        /// Fixed-length 32-bit encoding
        /// </summary>
        Fixed32 = 5,
        /// <summary>
        /// Signed variable-length encoding
        /// </summary>
        SignedVariant = 8
    }
}
