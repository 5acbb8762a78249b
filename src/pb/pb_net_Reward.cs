/*
 * Declares three protobuf-net message contracts: a reply carrying a mail OID string and an
 * optional flag, a reply carrying a single required bool, and a request with no fields.
 */
namespace pb
{

/*
 * Function:  signinreward datastruct
 * 
 */
	[global::ProtoBuf.ProtoContract(Name = @"GS2CReceiveAppendixRet")]
	[global::System.Serializable]
    public partial class GS2CReceiveAppendixRet : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The property keeps the lower-case wire name mailOID, but only tag 1 matters for
		/// encoding.
		/// </summary>
		private string _mailOID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mailOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string mailOID
		{
			get { return _mailOID; }
			set { _mailOID = value; }
		}
		/// <summary>
		/// Optional with DefaultValue false, so false is never written and a message lacking tag 2
		/// reads as false; only true adds the two bytes 10 01.
		/// </summary>
		private bool _RevFlag = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"RevFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool RevFlag
		{
			get { return _RevFlag; }
			set { _RevFlag = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CSigninRewardRet")]
	[global::System.Serializable]
    public partial class GS2CSigninRewardRet : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Required, so false is sent explicitly, unlike RevFlag above.
		/// </summary>
		private bool _Result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"C2GSSignInReward")]
	[global::System.Serializable]
	public partial class C2GSSignInReward : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// With no fields, an instance serializes to zero bytes unless its extension slot holds
		/// fields read from a peer.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
