/*
 * Declares protobuf-net message contracts holding stage results, turn timing and countdown values,
 * with two nested enums that select the kind of countdown update or obstacle removal.
 * PvpPracticeInfo is the element type of the InfoList in GS2CInitPracticeList and
 * GS2CAddPracticeList. The first of these also carries a CurTick at tag 1 and puts its list at tag
 * 2, while the second has only the list, at tag 1. Several messages carry a long CurTick alongside
 * their payload. All scalar fields except FreezeonBoardFrameID are required and are therefore
 * always written.
 */
namespace pb
{

/*
 * Function:  pvp datastruct
 * 
 */
	[global::ProtoBuf.ProtoContract(Name = @"PvpPracticeInfo")]
	[global::System.Serializable]
	public partial class PvpPracticeInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// StageID and IsWin are both required, so a won stage 12 encodes as the four bytes 08 0C
		/// 10 01, before the length prefix that is added when it sits in a list.
		/// </summary>
		private int _StageID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"StageID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StageID
		{
			get { return _StageID; }
			set { _StageID = value; }
		}
		private bool _IsWin;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsWin
		{
			get { return _IsWin; }
			set { _IsWin = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CPvpPracticeConfig")]
	[global::System.Serializable]
	public partial class GS2CPvpPracticeConfig : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tags 1, 2 and 6 are longs and tags 3 to 5 are ints, all varint-encoded and all required,
		/// so each is written even when it is zero; nothing here checks that the start tick
		/// precedes the end tick.
		/// </summary>
		private long _CurTurnStartTick;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CurTurnStartTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long CurTurnStartTick
		{
			get { return _CurTurnStartTick; }
			set { _CurTurnStartTick = value; }
		}
		private long _CurTurnEndTick;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CurTurnEndTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long CurTurnEndTick
		{
			get { return _CurTurnEndTick; }
			set { _CurTurnEndTick = value; }
		}
		/// <summary>
		/// An int at tag 3; a value of 24 encodes as one byte after its tag byte, since any value
		/// below 128 fits in one varint byte.
		/// </summary>
		private int _CycleHour;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CycleHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CycleHour
		{
			get { return _CycleHour; }
			set { _CycleHour = value; }
		}
		private int _CDHour;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"CDHour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CDHour
		{
			get { return _CDHour; }
			set { _CDHour = value; }
		}
		private int _StageLimit;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"StageLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StageLimit
		{
			get { return _StageLimit; }
			set { _StageLimit = value; }
		}
		private long _CurTick;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long CurTick
		{
			get { return _CurTick; }
			set { _CurTick = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CInitPracticeList")]
	[global::System.Serializable]
	public partial class GS2CInitPracticeList : global::ProtoBuf.IExtensible
	{
		private long _CurTick;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long CurTick
		{
			get { return _CurTick; }
			set { _CurTick = value; }
		}
		/// <summary>
		/// The list has no setter and is filled by adding entries; deserializing into an instance
		/// that already holds entries appends to them, and an empty list contributes no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<pb.PvpPracticeInfo> _InfoList = new global::System.Collections.Generic.List<pb.PvpPracticeInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"InfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<pb.PvpPracticeInfo> InfoList
		{
			get { return _InfoList; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CAddPracticeList")]
	[global::System.Serializable]
	public partial class GS2CAddPracticeList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each entry is a separate tag-1 sub-message, so three short entries cost three key bytes,
		/// three length bytes and the entries' own bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<pb.PvpPracticeInfo> _InfoList = new global::System.Collections.Generic.List<pb.PvpPracticeInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"InfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<pb.PvpPracticeInfo> InfoList
		{
			get { return _InfoList; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CClearPracticeList")]
	[global::System.Serializable]
	public partial class GS2CClearPracticeList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The only field is the required tick, so an instance always serializes to at least two
		/// bytes, even when CurTick is 0.
		/// </summary>
		private long _CurTick;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long CurTick
		{
			get { return _CurTick; }
			set { _CurTick = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CUpdatePvpCountDown")]
	[global::System.Serializable]
	public partial class GS2CUpdatePvpCountDown : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A required enum written as its numeric varint; a new instance holds 0, which is none of
		/// Reset, Pause or Continue, until it is set.
		/// </summary>
		private pb.GS2CUpdatePvpCountDown.CountDownType _UpdateType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"UpdateType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public pb.GS2CUpdatePvpCountDown.CountDownType UpdateType
		{
			get { return _UpdateType; }
			set { _UpdateType = value; }
		}
		/// <summary>
		/// CountDown is a required int, so 0 is still sent, and a negative count would take ten
		/// bytes on the wire.
		/// </summary>
		private int _CountDown;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CountDown
		{
			get { return _CountDown; }
			set { _CountDown = value; }
		}
		private long _CurTick;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long CurTick
		{
			get { return _CurTick; }
			set { _CurTick = value; }
		}
	
		/// <summary>
		/// Wire values 1 to 3 are fixed by ProtoEnum Value; adding a member with a new number
		/// leaves existing encodings unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"CountDownType")]
		public enum CountDownType
		{
			[global::ProtoBuf.ProtoEnum(Name = @"Reset", Value = 1)]
			Reset = 1,
			[global::ProtoBuf.ProtoEnum(Name = @"Pause", Value = 2)]
			Pause = 2,
			[global::ProtoBuf.ProtoEnum(Name = @"Continue", Value = 3)]
			Continue = 3
		}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"GS2CRemoveObstacles")]
	[global::System.Serializable]
	public partial class GS2CRemoveObstacles : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// ObsType selects among the three ObstaclesType values; CountDown and CurTick follow at
		/// tags 2 and 3, as in GS2CUpdatePvpCountDown.
		/// </summary>
		private pb.GS2CRemoveObstacles.ObstaclesType _ObsType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ObsType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public pb.GS2CRemoveObstacles.ObstaclesType ObsType
		{
			get { return _ObsType; }
			set { _ObsType = value; }
		}
		private int _CountDown;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CountDown
		{
			get { return _CountDown; }
			set { _CountDown = value; }
		}
		private long _CurTick;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long CurTick
		{
			get { return _CurTick; }
			set { _CurTick = value; }
		}
		/// <summary>
		/// This is the only optional field in the file. With DefaultValue 0, the serializer omits
		/// it when it is 0, and a message without tag 4 leaves it at 0, so a receiver cannot tell a
		/// sent 0 from an absent field. A value of 7 adds two bytes, 20 07.
		/// </summary>
		private int _FreezeonBoardFrameID = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"FreezeonBoardFrameID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int FreezeonBoardFrameID
		{
			get { return _FreezeonBoardFrameID; }
			set { _FreezeonBoardFrameID = value; }
		}
	
		[global::ProtoBuf.ProtoContract(Name = @"ObstaclesType")]
		public enum ObstaclesType
		{
			[global::ProtoBuf.ProtoEnum(Name = @"All", Value = 1)]
			All = 1,
			[global::ProtoBuf.ProtoEnum(Name = @"Screen", Value = 2)]
			Screen = 2,
			[global::ProtoBuf.ProtoEnum(Name = @"BoardFreeze", Value = 3)]
			BoardFreeze = 3
		}
		
		/// <summary>
		/// As in every contract here, this slot holds fields read from the wire whose tags the
		/// class does not declare, such as a tag 5 sent by a peer whose definition has one.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
