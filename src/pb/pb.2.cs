/*
 * Defines protobuf-net message contracts for a PvP battle flow, a rank-list query and a server
 * login record. Each class only holds values that protobuf-net reads and writes through its
 * properties, with no logic of its own. Smaller messages nest inside larger ones: RivalPlayerInfo
 * and BlockData inside GS2CSNotifyStartPvpBattle, BlockData and BattleScoresData inside the attack
 * messages, BattleScoresData inside GS2CNotifyPvpScoresData and AccountDetailInfo,
 * AccountDetailInfo inside GS2CNotifyPvpAccount, and PvpRankInfo inside GS2CRequestRankListRet. No
 * state is shared between instances and no call order is needed: a caller fills the properties and
 * serializes, and the peer deserializes into an instance. Each field is identified on the wire by
 * its ProtoMember tag number, so both ends must keep the tags fixed to agree.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace pb
{
    /// <summary>
    /// The contract Name is the message name protobuf-net uses for this type in its model and any
    /// schema it produces. The encoded bytes carry only tag numbers, so renaming the class or this
    /// Name does not change the encoding.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"C2GSPvpBattleStatus")]
    public class C2GSPvpBattleStatus : ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net creates an instance through this parameterless constructor before filling
        /// fields from the stream. Every property therefore starts at its field initializer or the
        /// CLR default until a matching tag is read.
        /// </summary>
        public C2GSPvpBattleStatus() {}

        private PvpBattleStatus _PvpStatus;

        /// <summary>
        /// IsRequired makes protobuf-net write tag 1 even when the value is the default, so bytes
        /// produced from this class carry the status field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"PvpStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PvpBattleStatus PvpStatus
        {
            // This is a plain get and set over the backing field with no validation. protobuf-net
            // uses this same setter when it decodes tag 1.
            get { return _PvpStatus; }
            set { _PvpStatus = value; }
        }

        private PvpBattleMode _BattleMode;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PvpBattleMode BattleMode
        {
            get { return _BattleMode; }
            set { _BattleMode = value; }
        }

        private int _Faction;

        /// <summary>
        /// This field is optional with a default of 0. protobuf-net skips writing it when the value
        /// is 0, and a receiver that gets no tag 3 keeps 0, so a sent 0 and an absent field look
        /// the same. A value of 2 is written as key byte 0x18 ((3 &lt;&lt; 3) | 0) followed by
        /// 0x02; a negative value such as -1 takes ten bytes in this varint format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Faction
        {
            get { return _Faction; }
            set { _Faction = value; }
        }

        /// <summary>
        /// Holds fields read from the stream whose tags this class does not declare. It stays null
        /// until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// This explicit IExtensible member is what protobuf-net calls. The helper takes the field
        /// by ref, so it can create and store the extension object on first need and return the
        /// same one afterwards, which lets undeclared fields survive a read followed by a re-write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Describes one opponent. In these contracts it travels as repeated tag 3 of
    /// GS2CSNotifyStartPvpBattle.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"RivalPlayerInfo")]
    public class RivalPlayerInfo : ProtoBuf.IExtensible
    {
        public RivalPlayerInfo() {}

        private string _OID;

        /// <summary>
        /// DataFormat.Default encodes a string as length-prefixed UTF-8 under wire type 2, so the
        /// key byte for tag 1 is 0x0A. OID, Name and HeadIcon have no initializer and start as null
        /// in a new instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string OID
        {
            get { return _OID; }
            set { _OID = value; }
        }

        private string _Name;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private int _Lev;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Lev
        {
            get { return _Lev; }
            set { _Lev = value; }
        }

        private string _HeadIcon;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"HeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string HeadIcon
        {
            get { return _HeadIcon; }
            set { _HeadIcon = value; }
        }
        private int _Faction;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Faction
        {
            get { return _Faction; }
            set { _Faction = value; }
        }

        private bool _IsNpcPlayer;

        /// <summary>
        /// This flag is optional with a default of false. protobuf-net writes it only when it is
        /// true, as key 0x30 and byte 0x01, and a receiver that sees no tag 6 keeps false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"IsNpcPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool IsNpcPlayer
        {
            get { return _IsNpcPlayer; }
            set { _IsNpcPlayer = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Holds a row and column pair. Row 3 and Column 5 encode as 0x08 0x03 0x10 0x05. Both fields
    /// are required, so Row 0 and Column 0 still produce 0x08 0x00 0x10 0x00 rather than an empty
    /// message.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"BlockData")]
    public class BlockData : ProtoBuf.IExtensible
    {
        public BlockData() {}

        private int _Row;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Row", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Row
        {
            get { return _Row; }
            set { _Row = value; }
        }

        private int _Column;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Column", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Column
        {
            get { return _Column; }
            set { _Column = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Puts the battle mode, the opponent list, two optional start blocks and the receiver's own
    /// faction in one message. The nested messages are written length-prefixed inside it.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"GS2CSNotifyStartPvpBattle")]
    public class GS2CSNotifyStartPvpBattle : ProtoBuf.IExtensible
    {
        public GS2CSNotifyStartPvpBattle() {}

        private PvpBattleMode _BattleMode;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PvpBattleMode BattleMode
        {
            get { return _BattleMode; }
            set { _BattleMode = value; }
        }

        /// <summary>
        /// The field is initialized to the same value its DefaultValue attribute names. An instance
        /// whose value is never changed writes no tag 2, and a receiver that gets no tag 2 keeps
        /// that starting value rather than null.
        /// </summary>
        private string _FirstAttackOID = string.Empty;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"FirstAttackOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string FirstAttackOID
        {
            get { return _FirstAttackOID; }
            set { _FirstAttackOID = value; }
        }

        /// <summary>
        /// The list is readonly and created with the object, and the property has no setter.
        /// protobuf-net therefore adds each decoded RivalPlayerInfo to this existing list, and
        /// callers fill it with Add rather than by assigning a new list.
        /// </summary>
        private readonly List<RivalPlayerInfo> _RivalList = new List<RivalPlayerInfo>();

        /// <summary>
        /// This is a repeated field: each entry is written as its own tag 3 record (key 0x1A plus a
        /// length) in list order. An empty list writes nothing, so the receiver gets an empty list,
        /// not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"RivalList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RivalPlayerInfo> RivalList
        {
            get { return _RivalList; }
        }

        private BlockData _RedCampStartBlock;

        /// <summary>
        /// This optional nested message has a null default. When it is null, nothing is written for
        /// tag 4 and the property stays null after reading, so readers must check for null before
        /// using Row or Column. When set, it is written as key 0x22 and a length; for example, Row
        /// 3 and Column 5 give 0x22 0x04 0x08 0x03 0x10 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"RedCampStartBlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BlockData RedCampStartBlock
        {
            get { return _RedCampStartBlock; }
            set { _RedCampStartBlock = value; }
        }

        private BlockData _BlueCampStartBlock;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"BlueCampStartBlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BlockData BlueCampStartBlock
        {
            get { return _BlueCampStartBlock; }
            set { _BlueCampStartBlock = value; }
        }

        private int _SelfFaction;

        /// <summary>
        /// Follows the same optional-int rule as the optional Faction fields: 0 is not written and
        /// reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"SelfFaction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SelfFaction
        {
            get { return _SelfFaction; }
            set { _SelfFaction = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Carries three score parts together, and all three are required. An all-zero instance still
    /// serializes to the six bytes 0x08 0x00 0x10 0x00 0x18 0x00. No total is stored; only the
    /// three parts are carried.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"BattleScoresData")]
    public class BattleScoresData : ProtoBuf.IExtensible
    {
        public BattleScoresData() {}

        private int _BaseScores;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"BaseScores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BaseScores
        {
            get { return _BaseScores; }
            set { _BaseScores = value; }
        }

        private int _ObstructRivalScores;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ObstructRivalScores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ObstructRivalScores
        {
            get { return _ObstructRivalScores; }
            set { _ObstructRivalScores = value; }
        }

        private int _AdditionalRewardScores;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"AdditionalRewardScores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AdditionalRewardScores
        {
            get { return _AdditionalRewardScores; }
            set { _AdditionalRewardScores = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Pairs a camp value with its score block, and both fields are required.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"GS2CNotifyPvpScoresData")]
    public class GS2CNotifyPvpScoresData : ProtoBuf.IExtensible
    {
        public GS2CNotifyPvpScoresData() {}

        private PvpCamp _Camp;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PvpCamp Camp
        {
            get { return _Camp; }
            set { _Camp = value; }
        }

        private BattleScoresData _ScoresData;

        /// <summary>
        /// This required nested message is written with key 0x12 and a length prefix. The field has
        /// no initializer, so it is null until a BattleScoresData is assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ScoresData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BattleScoresData ScoresData
        {
            get { return _ScoresData; }
            set { _ScoresData = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Carries one attack: the target, a faction, a shape type, the blocks it covers, a game-over
    /// flag and the sender's scores. It also has an optional flag about the opponent.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"C2GSPvpAttack")]
    public class C2GSPvpAttack : ProtoBuf.IExtensible
    {
        public C2GSPvpAttack() {}

        private string _RivalOID;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RivalOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string RivalOID
        {
            get { return _RivalOID; }
            set { _RivalOID = value; }
        }

        private int _Faction;

        /// <summary>
        /// Faction is required here, unlike the optional Faction of C2GSPvpBattleStatus and
        /// RivalPlayerInfo. A 0 is therefore still written, as 0x10 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Faction
        {
            get { return _Faction; }
            set { _Faction = value; }
        }

        private int _ShapeType;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"ShapeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShapeType
        {
            get { return _ShapeType; }
            set { _ShapeType = value; }
        }

        /// <summary>
        /// Holds repeated BlockData under tag 4, kept in list order on the wire. Two blocks (3,5)
        /// and (4,5) become 0x22 0x04 0x08 0x03 0x10 0x05 then 0x22 0x04 0x08 0x04 0x10 0x05. Like
        /// the other lists it is readonly, so decoding appends to it.
        /// </summary>
        private readonly List<BlockData> _BlockList = new List<BlockData>();

        [global::ProtoBuf.ProtoMember(4, Name = @"BlockList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BlockData> BlockList
        {
            get { return _BlockList; }
        }

        private bool _IsGameOver;

        /// <summary>
        /// This bool is required, so false is still sent as 0x28 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"IsGameOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsGameOver
        {
            get { return _IsGameOver; }
            set { _IsGameOver = value; }
        }

        private BattleScoresData _SelfScoresData;

        /// <summary>
        /// This required nested BattleScoresData is written under tag 6 with key 0x32. It starts
        /// null until assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"SelfScoresData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BattleScoresData SelfScoresData
        {
            get { return _SelfScoresData; }
            set { _SelfScoresData = value; }
        }

        private bool _IsRivalNpcPlayer;

        /// <summary>
        /// This optional flag is written as 0x38 0x01 only when it is true; when absent it reads
        /// back as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"IsRivalNpcPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool IsRivalNpcPlayer
        {
            get { return _IsRivalNpcPlayer; }
            set { _IsRivalNpcPlayer = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Uses the same tags 1 to 4 and formats as C2GSPvpAttack, so those fields decode alike in
    /// either class. If bytes written from C2GSPvpAttack are read into this class, its tags 5 to 7
    /// are not declared here and go into the extension object instead of being dropped.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"GS2CNotifyRivalPvpAttack")]
    public class GS2CNotifyRivalPvpAttack : ProtoBuf.IExtensible
    {
        public GS2CNotifyRivalPvpAttack() {}

        private string _RivalOID;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RivalOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string RivalOID
        {
            get { return _RivalOID; }
            set { _RivalOID = value; }
        }

        private int _Faction;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Faction
        {
            get { return _Faction; }
            set { _Faction = value; }
        }

        private int _ShapeType;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"ShapeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShapeType
        {
            get { return _ShapeType; }
            set { _ShapeType = value; }
        }

        private readonly List<BlockData> _BlockList = new List<BlockData>();

        [global::ProtoBuf.ProtoMember(4, Name = @"BlockList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BlockData> BlockList
        {
            get { return _BlockList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Reports a camp's status, with an optional tick value alongside.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"GS2CNotifyPvpBattleStatus")]
    public class GS2CNotifyPvpBattleStatus : ProtoBuf.IExtensible
    {
        public GS2CNotifyPvpBattleStatus() {}

        private PvpCamp _Camp;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PvpCamp Camp
        {
            get { return _Camp; }
            set { _Camp = value; }
        }

        private PvpBattleStatus _PvpStatus;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PvpStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PvpBattleStatus PvpStatus
        {
            get { return _PvpStatus; }
            set { _PvpStatus = value; }
        }

        private long _CurTick;

        /// <summary>
        /// This is a 64-bit varint. Values from 0 to 127 take one byte after the 0x18 key, and 300
        /// takes two (0xAC 0x02). A value of 0 is not written at all because of the DefaultValue.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long CurTick
        {
            get { return _CurTick; }
            set { _CurTick = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// A per-player result record with twelve fields. Tags 1 to 9 are required and written even at
    /// their defaults; tags 10 to 12 are optional and skipped when 0. Every tag is below 16, so
    /// each key fits in one byte.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"AccountDetailInfo")]
    public class AccountDetailInfo : ProtoBuf.IExtensible
    {
        public AccountDetailInfo() {}

        private string _OID;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string OID
        {
            get { return _OID; }
            set { _OID = value; }
        }

        private string _Name;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private int _OrigRank;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"OrigRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OrigRank
        {
            get { return _OrigRank; }
            set { _OrigRank = value; }
        }

        private int _CurRank;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"CurRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CurRank
        {
            get { return _CurRank; }
            set { _CurRank = value; }
        }

        private int _RewardMoney;

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardMoney
        {
            get { return _RewardMoney; }
            set { _RewardMoney = value; }
        }

        private BattleScoresData _ScoresData;

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"ScoresData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BattleScoresData ScoresData
        {
            get { return _ScoresData; }
            set { _ScoresData = value; }
        }

        private bool _IsWin;

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"IsWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsWin
        {
            get { return _IsWin; }
            set { _IsWin = value; }
        }

        private int _HighestScore;

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"HighestScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HighestScore
        {
            get { return _HighestScore; }
            set { _HighestScore = value; }
        }

        private bool _IsNpcPlayer;

        /// <summary>
        /// This field is required here, while the IsNpcPlayer of RivalPlayerInfo is optional. In
        /// this message false is still written, as 0x48 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"IsNpcPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsNpcPlayer
        {
            get { return _IsNpcPlayer; }
            set { _IsNpcPlayer = value; }
        }

        private int _OrigHighestScore;

        /// <summary>
        /// This field and the two after it are optional with a 0 default. A 0 in any of them cannot
        /// be told apart from a sender that left the field out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"OrigHighestScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int OrigHighestScore
        {
            get { return _OrigHighestScore; }
            set { _OrigHighestScore = value; }
        }

        private int _OrigRankPoints;

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"OrigRankPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int OrigRankPoints
        {
            get { return _OrigRankPoints; }
            set { _OrigRankPoints = value; }
        }

        private int _CurRankPoints;

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"CurRankPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int CurRankPoints
        {
            get { return _CurRankPoints; }
            set { _CurRankPoints = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Carries the battle mode, one AccountDetailInfo per listed player, two required reward ints
    /// and a list of items.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"GS2CNotifyPvpAccount")]
    public class GS2CNotifyPvpAccount : ProtoBuf.IExtensible
    {
        public GS2CNotifyPvpAccount() {}

        private PvpBattleMode _BattleMode;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PvpBattleMode BattleMode
        {
            get { return _BattleMode; }
            set { _BattleMode = value; }
        }

        /// <summary>
        /// This is a readonly repeated field. Reading into a fresh instance gives only the received
        /// entries in the order received. Merging into an existing instance appends them after
        /// whatever the list already holds.
        /// </summary>
        private readonly List<AccountDetailInfo> _AccountList = new List<AccountDetailInfo>();

        [global::ProtoBuf.ProtoMember(2, Name = @"AccountList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AccountDetailInfo> AccountList
        {
            get { return _AccountList; }
        }

        private int _RewardMoney;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardMoney
        {
            get { return _RewardMoney; }
            set { _RewardMoney = value; }
        }

        private int _RewardExp;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"RewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardExp
        {
            get { return _RewardExp; }
            set { _RewardExp = value; }
        }

        /// <summary>
        /// Holds repeated ItemSimpleInfo entries under tag 5, written after the two required reward
        /// ints. An empty list adds no bytes.
        /// </summary>
        private readonly List<ItemSimpleInfo> _ItemList = new List<ItemSimpleInfo>();

        [global::ProtoBuf.ProtoMember(5, Name = @"ItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemSimpleInfo> ItemList
        {
            get { return _ItemList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// One row of a rank list; tags 1 to 8 are required and tags 9 to 13 are optional with a 0
    /// default. Its tags are numbered independently of AccountDetailInfo: that class uses tag 1 for
    /// the string OID, and this one uses it for the int OrigRank.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"PvpRankInfo")]
    public class PvpRankInfo : ProtoBuf.IExtensible
    {
        public PvpRankInfo() {}

        private int _OrigRank;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OrigRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OrigRank
        {
            get { return _OrigRank; }
            set { _OrigRank = value; }
        }

        private int _CurRank;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"CurRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CurRank
        {
            get { return _CurRank; }
            set { _CurRank = value; }
        }

        private string _Name;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _OID;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string OID
        {
            get { return _OID; }
            set { _OID = value; }
        }

        private int _Lev;

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Lev
        {
            get { return _Lev; }
            set { _Lev = value; }
        }

        private int _HighestScore;

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"HighestScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HighestScore
        {
            get { return _HighestScore; }
            set { _HighestScore = value; }
        }

        private int _RankPoints;

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"RankPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RankPoints
        {
            get { return _RankPoints; }
            set { _RankPoints = value; }
        }

        private int _WinCount;

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"WinCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WinCount
        {
            get { return _WinCount; }
            set { _WinCount = value; }
        }

        private int _WinPoints;

        /// <summary>
        /// From here to tag 13 each int is optional, and protobuf-net leaves out any that are 0. A
        /// row whose FailCount and FailPoints are 0 carries no bytes for them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"WinPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int WinPoints
        {
            get { return _WinPoints; }
            set { _WinPoints = value; }
        }

        private int _FailCount;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"FailCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int FailCount
        {
            get { return _FailCount; }
            set { _FailCount = value; }
        }

        private int _FailPoints;

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"FailPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int FailPoints
        {
            get { return _FailPoints; }
            set { _FailPoints = value; }
        }

        private int _OrigHighestScore;

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"OrigHighestScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int OrigHighestScore
        {
            get { return _OrigHighestScore; }
            set { _OrigHighestScore = value; }
        }

        private int _OrigRankPoints;

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"OrigRankPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int OrigRankPoints
        {
            get { return _OrigRankPoints; }
            set { _OrigRankPoints = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// Sends only the battle mode. GS2CRequestRankListRet carries a BattleMode under the same tag
    /// 1, next to its RankList.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"C2GSRequestRankList")]
    public class C2GSRequestRankList : ProtoBuf.IExtensible
    {
        public C2GSRequestRankList() {}

        private PvpBattleMode _BattleMode;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PvpBattleMode BattleMode
        {
            get { return _BattleMode; }
            set { _BattleMode = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"GS2CRequestRankListRet")]
    public class GS2CRequestRankListRet : ProtoBuf.IExtensible
    {
        public GS2CRequestRankListRet() {}

        private PvpBattleMode _BattleMode;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PvpBattleMode BattleMode
        {
            get { return _BattleMode; }
            set { _BattleMode = value; }
        }

        /// <summary>
        /// Entries keep the order they were added in. This class does no sorting by CurRank or any
        /// other field.
        /// </summary>
        private readonly List<PvpRankInfo> _RankList = new List<PvpRankInfo>();

        [global::ProtoBuf.ProtoMember(2, Name = @"RankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PvpRankInfo> RankList
        {
            get { return _RankList; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    /// <summary>
    /// All four fields are required, so ServerAreaID, ServerID, Port and Name are written on each
    /// serialization, including zero ids.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"GS2RSLogin")]
    public class GS2RSLogin : ProtoBuf.IExtensible
    {
        public GS2RSLogin() {}

        private int _ServerAreaID;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ServerAreaID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ServerAreaID
        {
            get { return _ServerAreaID; }
            set { _ServerAreaID = value; }
        }

        private int _ServerID;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ServerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ServerID
        {
            get { return _ServerID; }
            set { _ServerID = value; }
        }

        private int _Port;

        /// <summary>
        /// Port is a plain int with no range check. Values up to 127 take one varint byte, up to
        /// 16383 take two, and larger ones up to 65535 take three.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        private string _Name;

        /// <summary>
        /// Name is a tag 4 string, encoded as length-prefixed UTF-8 under key 0x22.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
