/*
 * Declares two protobuf-net messages that implement IExtensible: GS2GASLogin, with five required
 * fields (four ints and a string), and GAS2GSLoginRet, with a single required bool.
 */
namespace pb{
	using System;
	using ProtoBuf;
	using ProtoBuf.Meta;
	[Serializable, ProtoContract(Name=@"GS2GASLogin")]
	public class GS2GASLogin : IExtensible
	{
		private int _ServerAreaID;
		/// <summary>
		/// Every field in this message is required, so each int is written even when 0, as a varint
		/// because of TwosComplement.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ServerAreaID", DataFormat = DataFormat.TwosComplement)]
		public int ServerAreaID
		{
			get { return _ServerAreaID; }
			set { _ServerAreaID = value; }
		}

		private int _ServerID;
		[ProtoMember(2, IsRequired = true, Name=@"ServerID", DataFormat = DataFormat.TwosComplement)]
		public int ServerID
		{
			get { return _ServerID; }
			set { _ServerID = value; }
		}

		private int _Port;
		[ProtoMember(3, IsRequired = true, Name=@"Port", DataFormat = DataFormat.TwosComplement)]
		public int Port
		{
			get { return _Port; }
			set { _Port = value; }
		}

		/// <summary>
		/// As a required string, Name must be set before serializing.
		/// </summary>
		private string _Name;
		[ProtoMember(4, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private int _MaxConnectionNum;
		[ProtoMember(5, IsRequired = true, Name=@"MaxConnectionNum", DataFormat = DataFormat.TwosComplement)]
		public int MaxConnectionNum
		{
			get { return _MaxConnectionNum; }
			set { _MaxConnectionNum = value; }
		}

		/// <summary>
		/// Unrecognized fields from incoming data are kept here and written back out if the object
		/// is serialized again.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"GAS2GSLoginRet")]
	public class GAS2GSLoginRet : IExtensible
	{
		private bool _IsSuccess;
		/// <summary>
		/// Written even when false, since IsRequired makes protobuf-net emit it every time.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"IsSuccess", DataFormat = DataFormat.Default)]
		public bool IsSuccess
		{
			get { return _IsSuccess; }
			set { _IsSuccess = value; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
