/*
 * Declares two event-handler shapes, each taking a sender plus its own argument type.
 */
namespace ProtoBuf.Meta
{
    using System.Runtime.CompilerServices;
    using ProtoBuf.Serializers;

    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
