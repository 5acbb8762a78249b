namespace ProtoBuf
{
    /// <summary>
    /// Controls the default format for ingoing/outgoing messages (specify for the type via PrefixStyle on the ModelAttribute).
    /// </summary>
    public enum PrefixStyle
    {
        /// <summary>
        /// Message frames are implicit (not encoded with any special length prefix, and the features of this format fully apply.
        /// </summary>
        None = 0,
        /// <summary>
        /// Uses base-128 encoding; this means: use the top bit on each byte as a continuation flag, and the remaining 7 bits as data (little-endian).
        /// This is compatible with Google's protocol buffers encoding.
        /// </summary>
        Base128 = 1,
        /// <summary>
        /// Uses fixed-length encoding; 32 bits, little-endian.
        /// </summary>
        Fixed32,
        /// <summary>
        /// Uses fixed-length encoding; 32 bits, big-endian.
        /// </summary>
        Fixed32BigEndian
    }
}
