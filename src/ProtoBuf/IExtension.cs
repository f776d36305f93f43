using System.IO;

namespace ProtoBuf
{
    /// <summary>
    /// Provides storage for extension data.
    /// </summary>
    public interface IExtension
    {
        /// <summary>
        /// Starts appending data to the extension.
        /// </summary>
        Stream BeginAppend();
        /// <summary>
        /// Finishes appending data; the data is kept only when commit is true.
        /// </summary>
        void EndAppend(Stream stream, bool commit);
        /// <summary>
        /// Starts reading the extension data.
        /// </summary>
        Stream BeginQuery();
        /// <summary>
        /// Finishes reading the extension data.
        /// </summary>
        void EndQuery(Stream stream);
        /// <summary>
        /// Gets the length of the extension data.
        /// </summary>
        int GetLength();
    }
}
