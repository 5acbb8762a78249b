/*
 * Defines a protobuf-net message with one required int, GuideType, at wire tag 1, plus an
 * extension slot that keeps any undeclared fields read from the wire so that writing the object
 * again does not drop them.
 */
namespace pb
{

/*
 * Function:  rookie datastruct
 * 
 */
	[global::ProtoBuf.ProtoContract(Name = @"GS2CCurGuideFinishedRet")]
	[global::System.Serializable]
	public partial class GS2CCurGuideFinishedRet : global::ProtoBuf.IExtensible
	{
		private int _GuideType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuideType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GuideType
		{
			get { return _GuideType; }
			set { _GuideType = value; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
