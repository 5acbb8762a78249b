namespace ProtoBuf
{
    using System.IO;

    /// <summary>
    /// Represents a lifetime etxension object that can be used to add additional transient information to
    /// an instance. The information is not preserved when persisted.
    /// </summary>
    public interface IExtension
    {
        /// <summary>
        /// Requests a stream into which any neccessary data can be saved.
        /// </summary>
        Stream BeginAppend();
        /// <summary>
        /// Signals that a stream requested by BeginAppend is no longer required.
        /// </summary>
        void EndAppend(Stream stream, bool commit);
        /// <summary>
        /// Request the data for reading (returns null if no data is stored).
        /// </summary>
        Stream BeginQuery();
        /// <summary>
        /// Signals that a stream requested by BeginQuery is no longer required.
        /// </summary>
        void EndQuery(Stream stream);
        /// <summary>
        /// Returns the length of the underlying stream.
        /// </summary>
        int GetLength();
    }
}
