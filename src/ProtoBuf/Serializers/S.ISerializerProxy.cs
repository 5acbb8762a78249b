/*
 * Exposes an IProtoSerializer through one get-only property for implementing types to supply.
 */
namespace ProtoBuf.Serializers {
    internal interface ISerializerProxy {
        IProtoSerializer Serializer { get; }
    }
}
