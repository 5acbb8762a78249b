/*
 * Declares two protobuf-net messages. GAS2GSClientLogin has the same three required fields as
 * C2GSLogin followed by five optional ones. GS2GASClienLoginRet carries two required fields. Both
 * implement IExtensible, so TcpNetworkProcessor.Send accepts them.
 */
namespace pb{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	using ProtoBuf.Meta;
	[Serializable, ProtoContract(Name=@"GAS2GSClientLogin")]
	public class GAS2GSClientLogin : IExtensible
	{
		private string _OID;
		[ProtoMember(1, IsRequired = true, Name=@"OID", DataFormat = DataFormat.Default)]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}

		private string _Key;
		[ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}

		private bool _IsNew;
		/// <summary>
		/// A required bool is written even when false.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"IsNew", DataFormat = DataFormat.Default)]
		public bool IsNew
		{
			get { return _IsNew; }
			set { _IsNew = value; }
		}

		/// <summary>
		/// While it equals the empty-string default, this field is left off the wire and reads back
		/// as empty.
		/// </summary>
		private string _Udid = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"Udid", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string Udid
		{
			get { return _Udid; }
			set { _Udid = value; }
		}

		/// <summary>
		/// The initializer and the DefaultValue both use PlatformType.IOS. While Platform equals
		/// that value nothing is written, and a reader that finds field 5 absent gets IOS back. If
		/// the two differed, a value equal to the DefaultValue would be omitted and read back as
		/// the initializer.
		/// </summary>
		private PlatformType _Platform = PlatformType.IOS;
		[ProtoMember(5, IsRequired = false, Name=@"Platform", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PlatformType.IOS)]
		public PlatformType Platform
		{
			get { return _Platform; }
			set { _Platform = value; }
		}

		private string _AccountName = string.Empty;
		[ProtoMember(6, IsRequired = false, Name=@"AccountName", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string AccountName
		{
			get { return _AccountName; }
			set { _AccountName = value; }
		}

		private string _Password = string.Empty;
		[ProtoMember(7, IsRequired = false, Name=@"Password", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}
		/// <summary>
		/// Tags continue 6 to 8 with AccountName, Password and GameCenterID; the numbers must match
		/// the other side's schema for the fields to line up.
		/// </summary>
		private string _GameCenterID = string.Empty;
		[ProtoMember(8, IsRequired = false, Name=@"GameCenterID", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string GameCenterID
		{
			get { return _GameCenterID; }
			set { _GameCenterID = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"GS2GASClienLoginRet")]
	public class GS2GASClienLoginRet : IExtensible
	{
		private string _OID;
		[ProtoMember(1, IsRequired = true, Name=@"OID", DataFormat = DataFormat.Default)]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}

		private bool _IsNeedCreate;
		/// <summary>
		/// Written even when false, because IsRequired makes protobuf-net emit it every time.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"IsNeedCreate", DataFormat = DataFormat.Default)]
		public bool IsNeedCreate
		{
			get { return _IsNeedCreate; }
			set { _IsNeedCreate = value; }
		}

		/// <summary>
		/// Fields with unknown tags land here and are written back out if the object is serialized
		/// again.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
