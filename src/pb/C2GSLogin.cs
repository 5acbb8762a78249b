/*
 * Defines C2GSLogin as a protobuf-net message of seven fields, three required and four optional
 * with defaults, plus an extension slot; because it is IExtensible, it passes the type check in
 * TcpNetworkProcessor.Send.
 */
namespace pb{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	using ProtoBuf.Meta;
	[Serializable, ProtoContract(Name=@"C2GSLogin")]
	public class C2GSLogin : IExtensible
	{
		private string _OID;
		/// <summary>
		/// Required, so protobuf-net writes it on every serialization and expects it when reading.
		/// </summary>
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
		[ProtoMember(3, IsRequired = true, Name=@"IsNew", DataFormat = DataFormat.Default)]
		public bool IsNew
		{
			get { return _IsNew; }
			set { _IsNew = value; }
		}

		/// <summary>
		/// protobuf-net skips writing a value equal to its DefaultValue, and a reader that finds
		/// the field absent keeps the empty string from the initializer.
		/// </summary>
		private string _Name = string.Empty;
		[ProtoMember(4, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private string _HeadIcon = string.Empty;
		[ProtoMember(5, IsRequired = false, Name=@"HeadIcon", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string HeadIcon
		{
			get { return _HeadIcon; }
			set { _HeadIcon = value; }
		}

		private int _Faction;
		/// <summary>
		/// TwosComplement writes the int as a plain varint, so a negative value takes ten bytes.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name=@"Faction", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Faction
		{
			get { return _Faction; }
			set { _Faction = value; }
		}

		private bool _IsReLogin;
		/// <summary>
		/// Tag 7 is unused here, so a tag 7 field in incoming data maps to no property and is kept
		/// by the extension object.
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name=@"IsReLogin", DataFormat = DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool IsReLogin
		{
			get { return _IsReLogin; }
			set { _IsReLogin = value; }
		}

		/// <summary>
		/// Holds fields with unrecognized tags so they survive being read and written again.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
