namespace ProtoBuf
{
    /// <summary>
    /// Indicates the scale a TimeSpan represents
    /// </summary>
    internal enum TimeSpanScale
    {
        /// <summary>
        /// The quantity represents a number of days
        /// </summary>
        Days = 0,
        /// <summary>
        /// The quantity represents a number of hours
        /// </summary>
        Hours = 1,
        /// <summary>
        /// The quantity represents a number of minutes
        /// </summary>
        Minutes = 2,
        /// <summary>
        /// The quantity represents a number of seconds
        /// </summary>
        Seconds = 3,
        /// <summary>
        /// The quantity represents a number of milliseconds
        /// </summary>
        Milliseconds = 4,
        /// <summary>
        /// The quantity represents a number of "ticks"
        /// </summary>
        Ticks = 5,
        /// <summary>
        /// The quantity is a special token representing the minimum possible value
        /// </summary>
        MinMax = 15
    }
}
