namespace ProtoBuf
{
    /// <summary>
    /// Indicates the encoding used to represent an integer in protocol-buffers.
    /// </summary>
    public enum DataFormat
    {
        /// <summary>
        /// Uses the most efficient encoding for the data-type, including zigzag
        /// variant encoding for signed integers.
        /// </summary>
        Default = 0,
        /// <summary>
        /// When applied to signed integers (sbyte, short, int and long), indicates
        /// that the zigzag variant encoding will be used. This means that values
        /// with small magnitudes (regardless of sign) take a small amount
        /// of space to encode.
        /// </summary>
        /// <remarks>ZigZag has no effect on unsigned integers (byte, ushort, uint, ulong, char)
        /// or non-integer data.</remarks>
        ZigZag = 1,
        /// <summary>
        /// When applied to signed integers, indicates that the two's-complement
        /// variant encoding will be used.
        /// </summary>
        TwosComplement = 2,
        /// <summary>
        /// When applied to signed or unsigned integers (sbyte, byte, short, ushort, int, uint, long, ulong),
        /// indicates that the fixed size variant encoding will be used. This means that values
        /// with small magnitudes (regardless of sign) still take the same amount of space to encode
        /// as large numbers.
        /// </summary>
        /// <remarks>FixedSize has no effect on other data-types</remarks>
        FixedSize = 3,
        /// <summary>
        /// When applied to a sub-message, indicates that the value should be treated
        /// as group-delimited.
        /// </summary>
        Group = 4
    }
}
