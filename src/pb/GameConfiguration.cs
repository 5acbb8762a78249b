/*
 * Carries one set of game-wide settings as a protobuf-net message: twenty-nine required int fields
 * with tags 1 to 29, each a private backing field behind a plain get/set property. protobuf-net
 * maps the properties to the wire by their ProtoMember tags, so the tag numbers define the binary
 * layout, not the property names or their order in the class. No property checks its value or
 * refers to another, so any int, negatives included, is stored as given. Fields met while reading
 * that have no matching tag are kept in the extension object and written out again.
 */
using System;
using ProtoBuf;

namespace pb
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConfiguration")]
	public partial class GameConfiguration : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net uses this parameterless constructor by default when it creates an instance
		/// to deserialize into. Every field starts at 0 until it is assigned or read.
		/// </summary>
		public GameConfiguration() {}
		
		/// <summary>
		/// The backing fields carry no attributes, so serialization goes only through the
		/// attributed properties.
		/// </summary>
		private int _ID;
		/// <summary>
		/// IsRequired = true makes protobuf-net write this field even when it holds the default 0,
		/// so every tag appears in the output. TwosComplement is the plain varint form: small
		/// positive values take one or two bytes, but any negative value takes ten, unlike the
		/// ZigZag format.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _MatchLimit;
		/// <summary>
		/// Tag 2 follows the same rules as tag 1. Changing any tag number in this class makes data
		/// written under the old number read into the wrong property, or not at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MatchLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MatchLimit
		{
			get { return _MatchLimit; }
			set { _MatchLimit = value; }
		}
		private int _ChessBoardRowNum;
		/// <summary>
		/// Row and column counts at tags 3 and 4 are stored separately; the message does not tie
		/// them together or reject 0 or negative values.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ChessBoardRowNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ChessBoardRowNum
		{
			get { return _ChessBoardRowNum; }
			set { _ChessBoardRowNum = value; }
		}
		private int _ChessBoardColumnNum;
		/// <summary>
		/// Kept independent of the row count above, so a non-square setting such as 14 rows by 20
		/// columns is stored as given.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ChessBoardColumnNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ChessBoardColumnNum
		{
			get { return _ChessBoardColumnNum; }
			set { _ChessBoardColumnNum = value; }
		}
		private int _AttackCountDown;
		/// <summary>
		/// Like every field here, this is a bare int. The message records no unit and enforces no
		/// minimum, so 0 and negative values pass through.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"AttackCountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AttackCountDown
		{
			get { return _AttackCountDown; }
			set { _AttackCountDown = value; }
		}
		private int _OfflineTimeOut;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"OfflineTimeOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int OfflineTimeOut
		{
			get { return _OfflineTimeOut; }
			set { _OfflineTimeOut = value; }
		}
		private int _MatchTimeOut;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"MatchTimeOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MatchTimeOut
		{
			get { return _MatchTimeOut; }
			set { _MatchTimeOut = value; }
		}
		private int _MatchNpcTimeOut;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"MatchNpcTimeOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MatchNpcTimeOut
		{
			get { return _MatchNpcTimeOut; }
			set { _MatchNpcTimeOut = value; }
		}
		private int _RankNum;
		/// <summary>
		/// A required int like the others; the message holds no list of its own, only this count.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"RankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RankNum
		{
			get { return _RankNum; }
			set { _RankNum = value; }
		}
		private int _TaskDailyUpdateTypeNum;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"TaskDailyUpdateTypeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TaskDailyUpdateTypeNum
		{
			get { return _TaskDailyUpdateTypeNum; }
			set { _TaskDailyUpdateTypeNum = value; }
		}
		private int _PveAccountInterval;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"PveAccountInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PveAccountInterval
		{
			get { return _PveAccountInterval; }
			set { _PveAccountInterval = value; }
		}
		private int _IsOpenAutoGuide;
		/// <summary>
		/// Held as an int rather than a bool. The message accepts any value, so a 2 read from the
		/// wire stays 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"IsOpenAutoGuide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsOpenAutoGuide
		{
			get { return _IsOpenAutoGuide; }
			set { _IsOpenAutoGuide = value; }
		}
		private int _AutoGuideInterval;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"AutoGuideInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AutoGuideInterval
		{
			get { return _AutoGuideInterval; }
			set { _AutoGuideInterval = value; }
		}
		private int _StoryAutoPlayInterval;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"StoryAutoPlayInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StoryAutoPlayInterval
		{
			get { return _StoryAutoPlayInterval; }
			set { _StoryAutoPlayInterval = value; }
		}
		/// <summary>
		/// This and the other OpenLev fields at tags 15 to 19 and 28 to 29 are separate ints.
		/// Nothing enforces any ordering between them.
		/// </summary>
		private int _ShopOpenLev;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"ShopOpenLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ShopOpenLev
		{
			get { return _ShopOpenLev; }
			set { _ShopOpenLev = value; }
		}
		private int _PvpPrimaryOpenLev;
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"PvpPrimaryOpenLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PvpPrimaryOpenLev
		{
			get { return _PvpPrimaryOpenLev; }
			set { _PvpPrimaryOpenLev = value; }
		}
		private int _PveStageOpenLev;
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"PveStageOpenLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PveStageOpenLev
		{
			get { return _PveStageOpenLev; }
			set { _PveStageOpenLev = value; }
		}
		private int _TaskOpenLev;
		[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"TaskOpenLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TaskOpenLev
		{
			get { return _TaskOpenLev; }
			set { _TaskOpenLev = value; }
		}
		private int _PvpSeniorOpenLev;
		[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"PvpSeniorOpenLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PvpSeniorOpenLev
		{
			get { return _PvpSeniorOpenLev; }
			set { _PvpSeniorOpenLev = value; }
		}
		private int _PersonalMailLimit;
		/// <summary>
		/// The limit fields at tags 20 to 24 each stand alone; none is checked against another when
		/// set or read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"PersonalMailLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PersonalMailLimit
		{
			get { return _PersonalMailLimit; }
			set { _PersonalMailLimit = value; }
		}
		private int _FriendLimit;
		[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"FriendLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FriendLimit
		{
			get { return _FriendLimit; }
			set { _FriendLimit = value; }
		}
		private int _RecommendFriendLimit;
		[global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"RecommendFriendLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RecommendFriendLimit
		{
			get { return _RecommendFriendLimit; }
			set { _RecommendFriendLimit = value; }
		}
		private int _RequestSelfLimit;
		[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"RequestSelfLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RequestSelfLimit
		{
			get { return _RequestSelfLimit; }
			set { _RequestSelfLimit = value; }
		}
		private int _GetFriendSolidFoodLimit;
		[global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"GetFriendSolidFoodLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GetFriendSolidFoodLimit
		{
			get { return _GetFriendSolidFoodLimit; }
			set { _GetFriendSolidFoodLimit = value; }
		}
		private int _FriendRequestTimeout;
		/// <summary>
		/// Stored as received like the other timeout fields at tags 6 to 8, with no conversion in
		/// this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"FriendRequestTimeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FriendRequestTimeout
		{
			get { return _FriendRequestTimeout; }
			set { _FriendRequestTimeout = value; }
		}
		private int _GuideRivalFation;
		[global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"GuideRivalFation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int GuideRivalFation
		{
			get { return _GuideRivalFation; }
			set { _GuideRivalFation = value; }
		}
		private int _MaxSigninDays;
		[global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"MaxSigninDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MaxSigninDays
		{
			get { return _MaxSigninDays; }
			set { _MaxSigninDays = value; }
		}
		private int _PveMiddleOpenLev;
		/// <summary>
		/// The tags run contiguously up to 29. Any new field must take an unused number, such as
		/// 30, so that older data still reads correctly.
		/// </summary>
		[global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"PveMiddleOpenLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PveMiddleOpenLev
		{
			get { return _PveMiddleOpenLev; }
			set { _PveMiddleOpenLev = value; }
		}
		private int _PveHardOpenLev;
		[global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"PveHardOpenLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int PveHardOpenLev
		{
			get { return _PveHardOpenLev; }
			set { _PveHardOpenLev = value; }
		}

        /// <summary>
        /// Holds fields whose tags this class does not declare. It stays null until protobuf-net
        /// first needs somewhere to store such a field.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls.
        /// Extensible.GetExtensionObject creates the object through the ref only when
        /// createIfMissing is true, so a message without unknown fields never allocates one.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
