using System;
using System.Reflection.Emit;
using ProtoBuf.Meta;

#if FEAT_IKVM
using Type = IKVM.Reflection.Type;
#else
#endif
namespace ProtoBuf.Serializers
{
	class UInt16Serializer : IProtoSerializer
	{
		public UInt16Serializer(TypeModel model) { }
		static readonly System.Type expectedType = typeof(UInt16);
		bool IProtoSerializer.RequiresOldValue { get { return false; } }
		bool IProtoSerializer.ReturnsValue { get { return true; } }
		public virtual System.Type ExpectedType { get { return expectedType; } }
		public virtual object Read(object value, ProtoReader source) {
			return source.ReadUInt16();
		}
		public virtual void Write(object value, ProtoWriter dest) {
			ProtoWriter.WriteUInt16((UInt16)value, dest);
		}

	}
	sealed class UInt32Serializer : IProtoSerializer
	{
		public UInt32Serializer(TypeModel model) { }
		static readonly System.Type expectedType = typeof(UInt32);
		bool IProtoSerializer.RequiresOldValue { get { return false; } }
		bool IProtoSerializer.ReturnsValue { get { return true; } }
		public System.Type ExpectedType { get { return expectedType; } }
		public object Read(object value, ProtoReader source) {
			return source.ReadUInt32();
		}
		public void Write(object value, ProtoWriter dest) {
			ProtoWriter.WriteUInt32((UInt32)value, dest);
		}

	}
	sealed class UInt64Serializer : IProtoSerializer
	{
		public UInt64Serializer(TypeModel model) { }
		static readonly System.Type expectedType = typeof(UInt64);
		bool IProtoSerializer.RequiresOldValue { get { return false; } }
		bool IProtoSerializer.ReturnsValue { get { return true; } }
		public System.Type ExpectedType { get { return expectedType; } }
		public object Read(object value, ProtoReader source) {
			return source.ReadUInt64();
		}
		public void Write(object value, ProtoWriter dest) {
			ProtoWriter.WriteUInt64((UInt64)value, dest);
		}
	}
	sealed class UriDecorator : ProtoDecoratorBase
	{
		public UriDecorator(TypeModel model, IProtoSerializer tail) : base(tail) { }
		static readonly System.Type expectedType = typeof(Uri);
		public override System.Type ExpectedType { get { return expectedType; } }
		public override bool RequiresOldValue { get { return false; } }
		public override bool ReturnsValue { get { return true; } }
		public override void Write(object value, ProtoWriter dest) {
			Tail.Write(((System.Uri)value).AbsoluteUri, dest);
		}
		public override object Read(object value, ProtoReader source) {
			string s = (string)Tail.Read(null, source);
			return s.Length != 0 ? new System.Uri(s) : null;
		}

	}

	
}
namespace ProtoBuf
{
    public struct SubItemToken
	{
		internal readonly int value;
        internal SubItemToken(int value)
        {
            this.value = value;
        }
	}
}
