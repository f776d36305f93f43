namespace ProtoBuf
{
    /// <summary>
    /// Implemented by types that can hold extension data.
    /// </summary>
    public interface IExtensible
    {
        /// <summary>
        /// Gets the extension object of this instance, creating it when requested.
        /// </summary>
        IExtension GetExtensionObject(bool createIfMissing);
    }
}
