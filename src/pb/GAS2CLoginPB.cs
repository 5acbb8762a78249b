/*
 * Declares two protobuf-net messages. C2GASLogin has two required fields and five optional strings
 * that default to empty. GAS2CLoginRet has a required Ret field holding one of the nested
 * ResultInfo codes, followed by two optional strings and an optional int. Both implement
 * IExtensible, so TcpNetworkProcessor.Send accepts them and unknown fields are kept in their
 * extension slot.
 */
namespace pb{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	using ProtoBuf.Meta;
	[Serializable, ProtoContract(Name=@"C2GASLogin")]
	public class C2GASLogin : IExtensible
	{
		private string _UDID;
		/// <summary>
		/// Required, so it is written on every serialization and must be present when reading.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"UDID", DataFormat = DataFormat.Default)]
		public string UDID
		{
			get { return _UDID; }
			set { _UDID = value; }
		}

		/// <summary>
		/// TwosComplement writes the PlatformType value as a varint of its integer value.
		/// </summary>
		private PlatformType _Platform;
		[ProtoMember(2, IsRequired = true, Name=@"Platform", DataFormat = DataFormat.TwosComplement)]
		public PlatformType Platform
		{
			get { return _Platform; }
			set { _Platform = value; }
		}

		/// <summary>
		/// Each optional string starts empty and stays off the wire while it equals the
		/// empty-string default.
		/// </summary>
		private string _AccountName = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"AccountName", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string AccountName
		{
			get { return _AccountName; }
			set { _AccountName = value; }
		}

		private string _Password = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"Password", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}

		private string _PlatformSID = string.Empty;
		[ProtoMember(5, IsRequired = false, Name=@"PlatformSID", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string PlatformSID
		{
			get { return _PlatformSID; }
			set { _PlatformSID = value; }
		}
		private string _GameCenterID = string.Empty;

		[ProtoMember(6, IsRequired = false, Name=@"GameCenterID", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string GameCenterID
		{
			get { return _GameCenterID; }
			set { _GameCenterID = value; }
		}
		/// <summary>
		/// The tag numbers, not the property order, decide where each field sits on the wire.
		/// </summary>
		private string _Version = string.Empty;
		[ProtoMember(7, IsRequired = false, Name=@"Version", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"GAS2CLoginRet")]
	public class GAS2CLoginRet : IExtensible
	{
		/// <summary>
		/// Required, so it is written even when unset. ResultInfo values start at 1, so an instance
		/// whose Ret was never assigned holds 0, which names no member.
		/// </summary>
		private GAS2CLoginRet.ResultInfo _Ret;
		[ProtoMember(1, IsRequired = true, Name=@"Ret", DataFormat = DataFormat.TwosComplement)]
		public GAS2CLoginRet.ResultInfo Ret
		{
			get { return _Ret; }
			set { _Ret = value; }
		}

		private string _OID = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"OID", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}

		private string _Key = string.Empty;
		[ProtoMember(3, IsRequired = false, Name=@"Key", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}

		/// <summary>
		/// An optional int with default 0: a 0 is not written, and an absent field reads back as 0.
		/// </summary>
		private int _CurAllocateServerID;
		[ProtoMember(4, IsRequired = false, Name=@"CurAllocateServerID", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int CurAllocateServerID
		{
			get { return _CurAllocateServerID; }
			set { _CurAllocateServerID = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

			/// <summary>
			/// Wire values 1 to 6 equal the C# values, so a code cast from an int maps directly.
			/// </summary>
			[ProtoContract(Name=@"ResultInfo")]
		public enum ResultInfo
		{
			
			[ProtoEnum(Name=@"LOGIN_SUCCESS", Value=1)]
			LOGIN_SUCCESS = 1,
			
			[ProtoEnum(Name=@"LOGIN_FAIL", Value=2)]
			LOGIN_FAIL = 2,
			
			[ProtoEnum(Name=@"LOGIN_PWD_ERR", Value=3)]
			LOGIN_PWD_ERR = 3,
			
			[ProtoEnum(Name=@"LOGIN_UC_FAIL", Value=4)]
			LOGIN_UC_FAIL = 4,
			
			[ProtoEnum(Name=@"LOGIN_VersionMismatch", Value=5)]
			LOGIN_VersionMismatch = 5,
			
			[ProtoEnum(Name=@"LOGIN_AccountNotExist", Value=6)]
			LOGIN_AccountNotExist = 6
		}
	
	}
	
}
