namespace ProtoBuf.Serializers {
#if FEAT_COMPILER
    using System.Reflection.Emit;
#endif
    using ProtoBuf;
    using ProtoBuf.Meta;

    internal interface IProtoTypeSerializer : IProtoSerializer
    {

        bool HasCallbacks(TypeModel.CallbackType callbackType);
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
    }
}
