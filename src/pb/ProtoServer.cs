/*
 * Declares protobuf-net message contracts. These are plain data holders whose numbered ProtoMember
 * attributes fix how each value is laid out on the wire. The attributes sit on the public
 * properties, so protobuf-net reads and writes through those properties and not through the
 * private fields behind them. Each repeated field is a getter-only property over a readonly list
 * created with the object, so deserialization appends into it and callers fill it with Add. Every
 * class implements IExtensible by passing its own extensionObject field to
 * Extensible.GetExtensionObject, so fields a receiver does not declare are kept per instance. The
 * types hold no logic and share no state.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

#pragma warning disable 0168 // variable declared but not used.
#pragma warning disable 0169 // private field 'fieldname' is never used 
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member 'Type_or_Member'
namespace pb {
	#region MessageRS
	/// <summary>
	/// The only member is a required bool at field 1. IsRequired makes protobuf-net write it even
	/// when false, so a failed result goes out as tag 0x08 then 0x00 rather than as an empty
	/// payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RS2GSLoginRet")]
	public class RS2GSLoginRet : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Backing field for IsSuccess; it starts as false, so a freshly constructed instance
		/// reports failure unless it is set.
		/// </summary>
		private bool _IsSuccess;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="IsSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsSuccess
		{
			get { return _IsSuccess; }
			set { _IsSuccess = value; }
		}
		/// <summary>
		/// Starts null and is allocated only through GetExtensionObject with createIfMissing true,
		/// for example when deserialization meets a field number this class does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an IExtensible
		/// reference. The field is passed by ref so the helper can store a newly created extension
		/// back into this instance.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no fields, so a new instance serializes to zero bytes. Any fields received that it
	/// does not declare are kept in extensionObject.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2RSHeartTick")]
	public class GS2RSHeartTick : global::ProtoBuf.IExtensible
	{
		
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same empty shape as GS2RSHeartTick; the bytes of the two are identical, and only the type
	/// used to serialize or deserialize tells them apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RS2GSHeartTickRet")]
	public class RS2GSHeartTickRet : global::ProtoBuf.IExtensible
	{
		
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Field numbers 1 to 4 are the wire identity of OID, Name, Lev and BattleMode. Renumbering one
	/// breaks decoding by any peer using the current numbers, while renaming a property does not.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2RSRequestPvpBattle")]
	public class GS2RSRequestPvpBattle : global::ProtoBuf.IExtensible
	{
		
		private string _OID;
		/// <summary>
		/// A required string is written as a length-prefixed UTF-8 value when set; an empty OID
		/// still costs its tag byte and a zero length.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}
		private string _Name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private int _Lev;
		/// <summary>
		/// TwosComplement writes the int as a plain varint. Lev 5 goes out as tag 0x18 (field 3,
		/// wire type 0) then 0x05, while any negative level is sign-extended to 64 bits and takes
		/// 10 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Lev
		{
			get { return _Lev; }
			set { _Lev = value; }
		}
		private PvpBattleMode _BattleMode;
		/// <summary>
		/// The enum travels as a varint of its numeric value, so renumbering PvpBattleMode members
		/// changes how existing messages are read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public PvpBattleMode BattleMode
		{
			get { return _BattleMode; }
			set { _BattleMode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
	}
	
	/// <summary>
	/// Carries two identifiers and the mode. Fields 1 and 2 are both strings, so swapping SelfOID
	/// and RivalOID values anywhere would still decode without error.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RS2GSRequestPvpBattleRet")]
	public class RS2GSRequestPvpBattleRet : global::ProtoBuf.IExtensible
	{
		
		private string _SelfOID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="SelfOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string SelfOID
		{
			get { return _SelfOID; }
			set { _SelfOID = value; }
		}
		private string _RivalOID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="RivalOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string RivalOID
		{
			get { return _RivalOID; }
			set { _RivalOID = value; }
		}
		private PvpBattleMode _BattleMode;
		/// <summary>
		/// BattleMode is field 3 here but field 4 in GS2RSRequestPvpBattle, so values must be
		/// copied property by property, not byte for byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public PvpBattleMode BattleMode
		{
			get { return _BattleMode; }
			set { _BattleMode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The field order differs from GS2RSRequestPvpBattle: BattleMode is field 1 here and field 4
	/// there. The two types therefore cannot decode each other's bytes, even though they share
	/// property names.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2RSUpdatePvpBattleStatus")]
	public class GS2RSUpdatePvpBattleStatus : global::ProtoBuf.IExtensible
	{
		
		private PvpBattleMode _BattleMode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public PvpBattleMode BattleMode
		{
			get { return _BattleMode; }
			set { _BattleMode = value; }
		}
		private string _OID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}
		private string _Name;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>
		/// PvpBattleStatus is sent as its numeric value, like the mode enum, so both enums must
		/// keep their numbers in step with every peer.
		/// </summary>
		private PvpBattleStatus _PvpStatus;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="PvpStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public PvpBattleStatus PvpStatus
		{
			get { return _PvpStatus; }
			set { _PvpStatus = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs an OID with a level. Lev is field 2 here, not 3 as in the request messages, so its tag
	/// byte is 0x10 instead of 0x18.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2RSUpdatePlayerLev")]
	public class GS2RSUpdatePlayerLev : global::ProtoBuf.IExtensible
	{
		
		private string _OID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}
		private int _Lev;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Lev
		{
			get { return _Lev; }
			set { _Lev = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Uses the same numbers and formats for OID, Name, Lev and BattleMode as
	/// GS2RSRequestPvpBattle. Bytes written by one therefore decode into the other with identical
	/// values.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2RSRequestRankList")]
	public class GS2RSRequestRankList : global::ProtoBuf.IExtensible
	{
		
		private string _OID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}
		private string _Name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private int _Lev;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Lev
		{
			get { return _Lev; }
			set { _Lev = value; }
		}
		private PvpBattleMode _BattleMode;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public PvpBattleMode BattleMode
		{
			get { return _BattleMode; }
			set { _BattleMode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// OID and BattleMode are auto-properties rather than backed by explicit fields, which
	/// serializes the same way. The readonly _RankList is declared first but is field 3 on the
	/// wire; declaration order never affects the encoding.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RS2GSRequestRankListRet")]
	public class RS2GSRequestRankListRet : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<PvpRankInfo> _RankList = new global::System.Collections.Generic.List<PvpRankInfo>();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OID { get; set; }

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public pb.PvpBattleMode BattleMode { get; set; }

		/// <summary>
		/// RankList has no setter and is not required. An empty list writes nothing and reads back
		/// as an empty list, never null, and deserializing into an instance that already holds
		/// entries appends to them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="RankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PvpRankInfo> RankList
		{
			get { return _RankList; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds only a required OID at field 1; any other fields received for this contract land in
	/// extensionObject.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PvpRankPoints")]
	public class PvpRankPoints : global::ProtoBuf.IExtensible
	{
		
		private string _OID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Uses the same three field numbers and formats as RS2GSPvpAccountRet, with DataList in the
	/// place of RankList, so the bytes of one decode as the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2RSPvpAccount")]
	public class GS2RSPvpAccount : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<PvpRankInfo> _DataList = new global::System.Collections.Generic.List<PvpRankInfo>();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public pb.PvpBattleMode BattleMode { get; set; }

		/// <summary>
		/// Each PvpRankInfo is written as its own length-prefixed sub-message under tag 0x12 (field
		/// 2, wire type 2). Three entries give three such records, read back in the same order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="DataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PvpRankInfo> DataList
		{
			get { return _DataList; }
		}

		private string _RoomOID;
		/// <summary>
		/// RoomOID is field 3 even though its backing field is declared after the list, matching
		/// the layout of RS2GSPvpAccountRet.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="RoomOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string RoomOID
		{
			get {return _RoomOID ;}
			set {_RoomOID = value;}
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The reply mirrors GS2RSPvpAccount field for field. A receiver filling RankList from several
	/// messages into one instance would accumulate entries, because the list is only ever appended
	/// to.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RS2GSPvpAccountRet")]
	public class RS2GSPvpAccountRet : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<PvpRankInfo> _RankList = new global::System.Collections.Generic.List<PvpRankInfo>();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public pb.PvpBattleMode BattleMode { get; set; }
		[global::ProtoBuf.ProtoMember(2, Name="RankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PvpRankInfo> RankList
		{
			get { return _RankList; }
		}
		
		private string _RoomOID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="RoomOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string RoomOID
		{
			get {return _RoomOID ;}
			set {_RoomOID = value;}
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Four required fields, each written even when zero or empty. Port is a plain int with no
	/// range check here, so any value from int.MinValue to int.MaxValue passes through
	/// serialization unchanged.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2NSLogin")]
	public class GS2NSLogin : global::ProtoBuf.IExtensible
	{
		
		private int _ServerAreaID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ServerAreaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ServerAreaID
		{
			get { return _ServerAreaID; }
			set { _ServerAreaID = value; }
		}
		private int _ServerID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ServerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ServerID
		{
			get { return _ServerID; }
			set { _ServerID = value; }
		}
		private int _Port;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Port
		{
			get { return _Port; }
			set { _Port = value; }
		}
		private string _Name;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same layout as RS2GSLoginRet, a required bool at field 1, so the two types produce identical
	/// bytes for the same value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="NS2GSLoginRet")]
	public class NS2GSLoginRet : global::ProtoBuf.IExtensible
	{
		
		private bool _IsSuccess;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="IsSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsSuccess
		{
			get { return _IsSuccess; }
			set { _IsSuccess = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no fields and serializes to zero bytes, like GS2RSHeartTick.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2NSHeartTick")]
	public class GS2NSHeartTick : global::ProtoBuf.IExtensible
	{
		
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Empty reply whose bytes match NS2GSHeartTickRet's request counterpart; only the type
	/// distinguishes it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="NS2GSHeartTickRet")]
	public class NS2GSHeartTickRet : global::ProtoBuf.IExtensible
	{
		
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The three lists are created at construction and exposed without setters, so they are never
	/// null. Callers add to them, and an empty one adds nothing to the payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="C2GSRequestPveAccount")]
	public class C2GSRequestPveAccount : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<PveBattleData> _BattleDataList = new global::System.Collections.Generic.List<PveBattleData>();
		private readonly global::System.Collections.Generic.List<int> _PlayerShapeList = new global::System.Collections.Generic.List<int>();

		private readonly global::System.Collections.Generic.List<int> _ComputerShapeList = new global::System.Collections.Generic.List<int>();

		/// <summary>
		/// As a nested type, outside code refers to it as C2GSRequestPveAccount.PveBattleData. Its
		/// contract name is just PveBattleData, and its field numbers start again at 1
		/// independently of the outer message.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PveBattleData")]
		public class PveBattleData : global::ProtoBuf.IExtensible
		{
			private readonly global::System.Collections.Generic.List<BlockData> _BlockList = new global::System.Collections.Generic.List<BlockData>();
			private PvpCamp _Camp;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public PvpCamp Camp
			{
				get { return _Camp; }
				set { _Camp = value; }
			}
			
			private int _ShapeType;
			/// <summary>
			/// ShapeType is a plain int, unlike Camp which is an enum; both are varints on the
			/// wire, so the type change alone does not alter the bytes.
			/// </summary>
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ShapeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int ShapeType
			{
				get { return _ShapeType; }
				set { _ShapeType = value; }
			}
			/// <summary>
			/// BlockList is field 3 of the nested message. Each BlockData is a length-prefixed
			/// sub-message nested inside the PveBattleData record, which is itself nested in field
			/// 7 of the outer message.
			/// </summary>
			[global::ProtoBuf.ProtoMember(3, Name="BlockList", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public global::System.Collections.Generic.List<BlockData> BlockList
			{
				get { return _BlockList; }
			}
			private global::ProtoBuf.IExtension extensionObject;

			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		private PveBattleMode _BattleMode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public PveBattleMode BattleMode
		{
			get { return _BattleMode; }
			set { _BattleMode = value; }
		}
		private bool _IsWin;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="IsWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsWin
		{
			get { return _IsWin; }
			set { _IsWin = value; }
		}
		/// <summary>
		/// A contract type with DataFormat.Default is written as a length-prefixed sub-message, so
		/// any change to BattleScoresData also changes the bytes inside this field.
		/// </summary>
		private BattleScoresData _PlayerScoresData;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="PlayerScoresData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public BattleScoresData PlayerScoresData
		{
			get { return _PlayerScoresData; }
			set { _PlayerScoresData = value; }
		}
		private BattleScoresData _ComputerScoresData;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="ComputerScoresData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public BattleScoresData ComputerScoresData
		{
			get { return _ComputerScoresData; }
			set { _ComputerScoresData = value; }
		}
		/// <summary>
		/// IsPlayerSurrender is required, so false is still sent as tag 0x28 then 0x00.
		/// </summary>
		private bool _IsPlayerSurrender;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="IsPlayerSurrender", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsPlayerSurrender
		{
			get { return _IsPlayerSurrender; }
			set { _IsPlayerSurrender = value; }
		}

		private int _StageID;
		/// <summary>
		/// The only optional field in the file. With IsRequired false and a DefaultValue of 0, a
		/// StageID of 0 is left off the wire and a missing field reads back as 0, so 0 cannot be
		/// told apart from absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="StageID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int StageID
		{
			get { return _StageID; }
			set { _StageID = value; }
		}

		/// <summary>
		/// Each PveBattleData is its own tag-0x3A record (field 7, wire type 2); two camps' data
		/// means two records.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name="BattleDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PveBattleData> BattleDataList
		{
			get { return _BattleDataList; }
		}

		/// <summary>
		/// Not marked IsPacked, so each int gets its own tag. [3, 7] is written as 0x40 0x03 0x40
		/// 0x07, with 0x40 being field 8 and wire type 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name="PlayerShapeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> PlayerShapeList
		{
			get { return _PlayerShapeList; }
		}

		/// <summary>
		/// The same unpacked encoding under tag 0x48 (field 9); a list of n small shape values
		/// costs 2n bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, Name="ComputerShapeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> ComputerShapeList
		{
			get { return _ComputerShapeList; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Repeats fields 1 to 4 of C2GSRequestPveAccount with the same numbers and formats. It then
	/// uses fields 5 and 6 for rewards where the request has IsPlayerSurrender and StageID, so the
	/// two types do not match beyond field 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2CRequestPveAccountRet")]
	public class GS2CRequestPveAccountRet : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<ItemSimpleInfo> _ItemList = new global::System.Collections.Generic.List<ItemSimpleInfo>();

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public pb.PveBattleMode BattleMode { get; set; }

		private bool _IsWin;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="IsWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsWin
		{
			get { return _IsWin; }
			set { _IsWin = value; }
		}

		private BattleScoresData _PlayerScoresData;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="PlayerScoresData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public BattleScoresData PlayerScoresData
		{
			get { return _PlayerScoresData; }
			set { _PlayerScoresData = value; }
		}

		private BattleScoresData _ComputerScoresData;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="ComputerScoresData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public BattleScoresData ComputerScoresData
		{
			get { return _ComputerScoresData; }
			set { _ComputerScoresData = value; }
		}

		/// <summary>
		/// Required int, so a reward of 0 is still written as tag 0x28 then 0x00; a negative value
		/// would take 10 bytes.
		/// </summary>
		private int _RewardExp;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="RewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardExp
		{
			get { return _RewardExp; }
			set { _RewardExp = value; }
		}

		private int _RewardMoney;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardMoney
		{
			get { return _RewardMoney; }
			set { _RewardMoney = value; }
		}

		/// <summary>
		/// ItemList is optional and repeated: with no items, the message ends after field 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name="ItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemSimpleInfo> ItemList
		{
			get { return _ItemList; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion
	
	#region MessageSC
	/// <summary>
	/// Six required fields describing one task entry. Because IsRequired forces every value out, an
	/// entry with CurProgress 0 still carries tag 0x30 and a 0 byte.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TaskInfo")]
	public class TaskInfo : global::ProtoBuf.IExtensible
	{
		
		private TASKTYPE _TaskType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="TaskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public TASKTYPE TaskType
		{
			get { return _TaskType; }
			set { _TaskType = value; }
		}
		private string _OID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string OID
		{
			get { return _OID; }
			set { _OID = value; }
		}
		private int _ID;
		/// <summary>
		/// ID is a plain int varint; for example, an ID of 300 takes two bytes, 0xAC 0x02, after
		/// tag 0x18.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private bool _IsAccomplish;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="IsAccomplish", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsAccomplish
		{
			get { return _IsAccomplish; }
			set { _IsAccomplish = value; }
		}
		private bool _IsReceiveReward;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="IsReceiveReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsReceiveReward
		{
			get { return _IsReceiveReward; }
			set { _IsReceiveReward = value; }
		}
		private int _CurProgress;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="CurProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CurProgress
		{
			get { return _CurProgress; }
			set { _CurProgress = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// This class and the three below share one layout: a single repeated TaskInfo at field 1,
	/// written as tag 0x0A plus a length per entry. Their bytes are identical for the same list,
	/// and only the chosen type tells them apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2CInitTaskList")]
	public class GS2CInitTaskList : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<TaskInfo> _TaskList = new global::System.Collections.Generic.List<TaskInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="TaskList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TaskInfo> TaskList
		{
			get { return _TaskList; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same wire layout as GS2CInitTaskList; an empty TaskList serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2CResetDailyTaskList")]
	public class GS2CResetDailyTaskList : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<TaskInfo> _TaskList = new global::System.Collections.Generic.List<TaskInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="TaskList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TaskInfo> TaskList
		{
			get { return _TaskList; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same wire layout as GS2CInitTaskList; entries are read back in the order they were added.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2CAddTaskList")]
	public class GS2CAddTaskList : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<TaskInfo> _TaskList = new global::System.Collections.Generic.List<TaskInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="TaskList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TaskInfo> TaskList
		{
			get { return _TaskList; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same wire layout as GS2CInitTaskList. Each TaskInfo carries all six required fields, so a
	/// status change still resends OID, ID and TaskType.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GS2CUpdateTaskStatus")]
	public class GS2CUpdateTaskStatus : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<TaskInfo> _TaskList = new global::System.Collections.Generic.List<TaskInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="TaskList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TaskInfo> TaskList
		{
			get { return _TaskList; }
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion
}
#pragma warning restore 0168
#pragma warning restore 0169
#pragma warning restore 1591
