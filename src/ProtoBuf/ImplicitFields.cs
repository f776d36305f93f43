namespace ProtoBuf
{
    /// <summary>
    /// Data can be encoded in protocol-buffers in a variety of ways. This
    /// enumeration specifies whether there should be any default assumptions
    /// about whether fields are being implicit, rather than explicitly
    /// specified with a field number.
    /// </summary>
    public enum ImplicitFields
    {
        /// <summary>
        /// Fields must be explicitly nominated
        /// </summary>
        None = 0,
        /// <summary>
        /// All public fields and properties are automatically included.
        /// </summary>
        AllPublic = 1,
        /// <summary>
        /// All public fields (but not properties) are automatically included.
        /// </summary>
        AllFields = 2
    }
}
