namespace ProtoBuf
{
    /// <summary>
    /// Describes how base-128 numbers should be encoded
    /// </summary>
    public enum PrefixStyle
    {
        /// <summary>
        /// Length prefixed records
        /// </summary>
        Base128 = 1,
        /// <summary>
        /// Fixed length (32-bit), base-256 [little endian]
        /// </summary>
        Fixed32 = 2,
        /// <summary>
        /// Fixed length (32-bit), base-256 [big endian]
        /// </summary>
        Fixed32BigEndian = 3,
        /// <summary>
        /// No length prefix
        /// </summary>
        None = 0
    }
}
