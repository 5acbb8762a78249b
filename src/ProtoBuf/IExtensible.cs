namespace ProtoBuf
{
    /// <summary>
    /// Provides a method to manage an IExtension instance; this allows a type to provide
    /// revertable data storage.
    /// </summary>
    public interface IExtensible
    {
        /// <summary>
        /// With createIfMissing false, a caller has to handle there being no extension object yet.
        /// </summary>
        IExtension GetExtensionObject(bool createIfMissing);
    }
}
