/*
 * Declares protobuf-net message contracts whose fields carry player OID strings, names, int ids,
 * flags, a long tick and result codes, and one reply that nests two repeated lists of player-info
 * records. Each property is bound to a fixed wire tag by ProtoMember, and the tag number and
 * DataFormat, not the property name or declaration order, decide how bytes are read, so both peers
 * must agree on them. Most fields are marked IsRequired, which makes the serializer write them
 * even when they hold their type's default. The classes hold no logic, and each keeps an extension
 * slot for fields its contract does not declare.
 */
namespace pb
{

/*
 * Function:  application datastruct
 * 
 */
	[global::ProtoBuf.ProtoContract(Name = @"C2GSShowExpression")]
	[global::System.Serializable]
	public partial class C2GSShowExpression : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Written under tag 1 as a length-prefixed UTF-8 string; every other string field in this
		/// namespace uses the same encoding.
		/// </summary>
		private string _RivalOID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RivalOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string RivalOID
		{
			get { return _RivalOID; }
			set { _RivalOID = value; }
		}
		/// <summary>
		/// Tag 2 with TwosComplement is a plain varint: an id of 5 costs one byte, 300 costs two,
		/// and any negative id costs ten because it is sign-extended to 64 bits before encoding.
		/// </summary>
		private int _ExpressionID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ExpressionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ExpressionID
		{
			get { return _ExpressionID; }
			set { _ExpressionID = value; }
		}
		/// <summary>
		/// Stays null until Extensible.GetExtensionObject is called with createIfMissing true; when
		/// the serializer reads a tag this contract does not declare, it stores the raw field here,
		/// so writing the object again keeps that field.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so it is reachable only through an IExtensible reference;
		/// passing the field by ref lets the helper store a newly created extension back into it.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CShowExpressionRet")]
	[global::System.Serializable]
	public partial class GS2CShowExpressionRet : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The reply places ExpressionID at tag 1, whereas C2GSShowExpression uses tag 2 for it, so
		/// the bytes of one type cannot be read as the other.
		/// </summary>
		private int _ExpressionID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ExpressionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ExpressionID
		{
			get { return _ExpressionID; }
			set { _ExpressionID = value; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"C2GSRequestFriendList")]
	[global::System.Serializable]
	public partial class C2GSRequestFriendList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// With no declared fields, an instance serializes to zero bytes unless its extension slot
		/// holds fields read from a peer.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"FriendPlayerBaseInfo")]
	[global::System.Serializable]
	public partial class FriendPlayerBaseInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tags 1 to 9 here must stay in step with the peer's definition: OID, Name and HeadIcon
		/// are strings at tags 1 to 3, and Lev and HighestScore are varint ints at tags 4 and 5.
		/// </summary>
		private string _OID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}
		private string _Name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private string _HeadIcon;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"HeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string HeadIcon
		{
			get { return _HeadIcon; }
			set { _HeadIcon = value; }
		}
		private int _Lev;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Lev
		{
			get { return _Lev; }
			set { _Lev = value; }
		}
		private int _HighestScore;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"HighestScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HighestScore
		{
			get { return _HighestScore; }
			set { _HighestScore = value; }
		}
		/// <summary>
		/// Bools use the Default format, a varint of 0 or 1; since IsRequired is true, false is
		/// still written and costs two bytes (tag plus value), just as true does.
		/// </summary>
		private bool _IsOnline;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"IsOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsOnline
		{
			get { return _IsOnline; }
			set { _IsOnline = value; }
		}
		/// <summary>
		/// Like IsOnline and HasRemind, this flag is always present on the wire, so a reader never
		/// has to tell an absent value from false.
		/// </summary>
		private bool _HasShiled;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"HasShiled", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool HasShiled
		{
			get { return _HasShiled; }
			set { _HasShiled = value; }
		}
		private bool _HasRemind;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"HasRemind", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool HasRemind
		{
			get { return _HasRemind; }
			set { _HasRemind = value; }
		}
		/// <summary>
		/// Faction sits at tag 9 here but at tag 7 in RequestSelfPlayerBaseInfo, so the two player
		/// records share only their first five tags.
		/// </summary>
		private int _Faction;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Faction
		{
			get { return _Faction; }
			set { _Faction = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"RequestSelfPlayerBaseInfo")]
	[global::System.Serializable]
	public partial class RequestSelfPlayerBaseInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Matches FriendPlayerBaseInfo at tags 1 to 5, then diverges: tag 6 is the long
		/// RequestTick and tag 7 is Faction, and there are no IsOnline, HasShiled or HasRemind
		/// flags.
		/// </summary>
		private string _OID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}
		private string _Name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private string _HeadIcon;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"HeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string HeadIcon
		{
			get { return _HeadIcon; }
			set { _HeadIcon = value; }
		}
		private int _Lev;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Lev
		{
			get { return _Lev; }
			set { _Lev = value; }
		}
		private int _HighestScore;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"HighestScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HighestScore
		{
			get { return _HighestScore; }
			set { _HighestScore = value; }
		}
		/// <summary>
		/// A long written as a varint; a value near 10^12 needs 40 bits and so takes six bytes, and
		/// a negative value would take ten.
		/// </summary>
		private long _RequestTick;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"RequestTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long RequestTick
		{
			get { return _RequestTick; }
			set { _RequestTick = value; }
		}
		private int _Faction;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Faction
		{
			get { return _Faction; }
			set { _Faction = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CRequestFriendListRet")]
	[global::System.Serializable]
	public partial class GS2CRequestFriendListRet : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Created with the object and exposed without a setter, so deserialization fills it by
		/// adding items, and reading into an instance that already has items appends rather than
		/// replaces. Each entry is written as its own tag-1 length-prefixed sub-message, and an
		/// empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<pb.FriendPlayerBaseInfo> _FriendList = new global::System.Collections.Generic.List<pb.FriendPlayerBaseInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"FriendList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<pb.FriendPlayerBaseInfo> FriendList
		{
			get { return _FriendList; }
		}
	
		/// <summary>
		/// Entries go out under tag 2; when reading, each entry's tag routes it to this list or to
		/// FriendList, so entries of the two lists may arrive interleaved.
		/// </summary>
		private readonly global::System.Collections.Generic.List<pb.RequestSelfPlayerBaseInfo> _RequestSelfList = new global::System.Collections.Generic.List<pb.RequestSelfPlayerBaseInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"RequestSelfList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<pb.RequestSelfPlayerBaseInfo> RequestSelfList
		{
			get { return _RequestSelfList; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"C2GSRequestAddFriend")]
	[global::System.Serializable]
	public partial class C2GSRequestAddFriend : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike the other requests in this file, the target is identified by a name string rather
		/// than an OID.
		/// </summary>
		private string _BeRequestName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"BeRequestName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string BeRequestName
		{
			get { return _BeRequestName; }
			set { _BeRequestName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CRequestAddFriendRet")]
	[global::System.Serializable]
	public partial class GS2CRequestAddFriendRet : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Required, so the enum's numeric value is always written as a varint; a new instance
		/// holds 0, which matches no named member, until a code is assigned.
		/// </summary>
		private pb.GS2CRequestAddFriendRet.RequestRetCode _RetCode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public pb.GS2CRequestAddFriendRet.RequestRetCode RetCode
		{
			get { return _RetCode; }
			set { _RetCode = value; }
		}
	
		/// <summary>
		/// Each ProtoEnum Value pins the number sent on the wire, 1 through 5; renaming a member
		/// leaves the bytes unchanged, but renumbering one changes what the peer decodes.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"RequestRetCode")]
		public enum RequestRetCode
		{
			[global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 1)]
			Success = 1,
			[global::ProtoBuf.ProtoEnum(Name = @"NotExists", Value = 2)]
			NotExists = 2,
			[global::ProtoBuf.ProtoEnum(Name = @"CannotRequestSelf", Value = 3)]
			CannotRequestSelf = 3,
			[global::ProtoBuf.ProtoEnum(Name = @"SelfFriendListFull", Value = 4)]
			SelfFriendListFull = 4,
			[global::ProtoBuf.ProtoEnum(Name = @"DestFriendListFull", Value = 5)]
			DestFriendListFull = 5
		}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"C2GSProcessAddFriendRequest")]
	[global::System.Serializable]
	public partial class C2GSProcessAddFriendRequest : global::ProtoBuf.IExtensible
	{
		private string _StartRequestOID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"StartRequestOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string StartRequestOID
		{
			get { return _StartRequestOID; }
			set { _StartRequestOID = value; }
		}
		/// <summary>
		/// Required, so a false answer is sent explicitly as 0 instead of being left out.
		/// </summary>
		private bool _AgreeFlag;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AgreeFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool AgreeFlag
		{
			get { return _AgreeFlag; }
			set { _AgreeFlag = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"C2GSProcessManageFriends")]
	[global::System.Serializable]
	public partial class C2GSProcessManageFriends : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An enum field encoded as the varint of its numeric value, so what the peer receives is
		/// fixed by that enum's numbers, not its member names.
		/// </summary>
		private pb.ManageFriendType _ManageType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ManageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public pb.ManageFriendType ManageType
		{
			get { return _ManageType; }
			set { _ManageType = value; }
		}
		/// <summary>
		/// FrindOID is also the wire Name given in ProtoMember, but protobuf-net matches by tag 2,
		/// so renaming the property would not change the encoding.
		/// </summary>
		private string _FrindOID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FrindOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string FrindOID
		{
			get { return _FrindOID; }
			set { _FrindOID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CProcessManageFriendsRet")]
	[global::System.Serializable]
	public partial class GS2CProcessManageFriendsRet : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The reply has the same two fields as C2GSProcessManageFriends but shifts them to tags 2
		/// and 3, with RetCode taking tag 1.
		/// </summary>
		private pb.ManageFriendRetCode _RetCode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public pb.ManageFriendRetCode RetCode
		{
			get { return _RetCode; }
			set { _RetCode = value; }
		}
		private pb.ManageFriendType _ManageType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ManageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public pb.ManageFriendType ManageType
		{
			get { return _ManageType; }
			set { _ManageType = value; }
		}
		private string _FrindOID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FrindOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string FrindOID
		{
			get { return _FrindOID; }
			set { _FrindOID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CBattleWithFriendRequest")]
	[global::System.Serializable]
	public partial class GS2CBattleWithFriendRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A single required OID string at tag 1; GS2CCancelBattleWithFriendRequest below has the
		/// identical layout, so the two can only be told apart by which type the reader
		/// deserializes into.
		/// </summary>
		private string _RequestOID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RequestOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string RequestOID
		{
			get { return _RequestOID; }
			set { _RequestOID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CCancelBattleWithFriendRequest")]
	[global::System.Serializable]
	public partial class GS2CCancelBattleWithFriendRequest : global::ProtoBuf.IExtensible
	{
		private string _RequestOID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RequestOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string RequestOID
		{
			get { return _RequestOID; }
			set { _RequestOID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
