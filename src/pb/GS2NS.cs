/*
 * Holds the protobuf-net message contracts for PvP battles that involve NPC players: adding an NPC
 * player and its reply, the battle start, status and score notifications, and attack moves that
 * carry block lists. Each class only holds data, in tagged properties that the ProtoBuf serializer
 * reads and writes. Only tag numbers and wire formats go on the wire, so renaming a property does
 * not change the bytes, but changing a tag number does. Some pairs of messages use the same tags
 * for their leading fields, so those fields read back the same whichever class of the pair decodes
 * them. Every class keeps fields with tags it does not declare in an extension object, so they
 * survive a decode and a re-encode.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System;
using System.Collections.Generic;
using ProtoBuf;

namespace pb
{
    #region Messages
    [global::ProtoBuf.ProtoContract(Name=@"GS2NSAddNpcPlayer")]
    [global::System.Serializable]
    public partial class GS2NSAddNpcPlayer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// PlayerOID goes under tag 1 as a length-delimited UTF-8 string. IsRequired makes the
        /// serializer write it even when it is empty, rather than skipping it as a default.
        /// </summary>
        private string _PlayerOID;
        /// <summary>
        /// With TwosComplement the serializer writes the enum's integer value as a plain varint. A
        /// small non-negative member takes one byte after the tag; a negative member would take
        /// ten.
        /// </summary>
        private pb.PvpBattleMode _BattleMode;
        private pb.PvpBattleStatus _BattleStatus;
        /// <summary>
        /// Holds fields whose tags this contract does not declare. It stays null until the
        /// serializer meets such a field or someone asks for the extension object with
        /// createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
    
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerOID
        {
            get { return _PlayerOID; }
            set { _PlayerOID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public pb.PvpBattleMode BattleMode
        {
            get { return _BattleMode; }
            set { _BattleMode = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BattleStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public pb.PvpBattleStatus BattleStatus
        {
            get { return _BattleStatus; }
            set { _BattleStatus = value; }
        }
        /// <summary>
        /// Gives protobuf-net the per-instance extension storage. Extensible.GetExtensionObject
        /// creates it through the ref parameter only when createIfMissing is true, so a message
        /// that never saw an unknown tag keeps no storage.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::ProtoBuf.ProtoContract(Name=@"NS2GSAddNpcPlayerRet")]
    [global::System.Serializable]
    public partial class NS2GSAddNpcPlayerRet : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeats the PlayerOID, BattleMode and BattleStatus fields of GS2NSAddNpcPlayer, but
        /// under tags 1, 7 and 8 instead of 1, 2 and 3. Only PlayerOID lines up, so bytes of one
        /// message do not decode as the other.
        /// </summary>
        private string _PlayerOID;
        private string _NpcOID;
        private string _Name;
        private string _HeadIcon;
        /// <summary>
        /// Lev and Faction are plain ints under tags 5 and 6. With TwosComplement a level such as
        /// 60 is one varint byte, while any negative value takes ten.
        /// </summary>
        private int _Lev;
        private int _Faction;
        private pb.PvpBattleMode _BattleMode;
        private pb.PvpBattleStatus _BattleStatus;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerOID
        {
            get { return _PlayerOID; }
            set { _PlayerOID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"NpcOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string NpcOID
        {
            get { return _NpcOID; }
            set { _NpcOID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"HeadIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string HeadIcon
        {
            get { return _HeadIcon; }
            set { _HeadIcon = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Lev
        {
            get { return _Lev; }
            set { _Lev = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Faction
        {
            get { return _Faction; }
            set { _Faction = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public pb.PvpBattleMode BattleMode
        {
            get { return _BattleMode; }
            set { _BattleMode = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"BattleStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public pb.PvpBattleStatus BattleStatus
        {
            get { return _BattleStatus; }
            set { _BattleStatus = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"GS2NSNotifyStartPvpBattle")]
    [global::System.Serializable]
    public partial class GS2NSNotifyStartPvpBattle : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Only OID and BattleMode are required. FirstAttackOID, the two start blocks and
        /// SelfFaction are optional and are left off the wire when they equal their initial values.
        /// RivalList is repeated and writes nothing when it is empty.
        /// </summary>
        private string _OID;
        private pb.PvpBattleMode _BattleMode;
        /// <summary>
        /// This empty-string initializer matches the DefaultValue("") attribute on the property.
        /// The writer omits an empty FirstAttackOID, and a reader that finds no tag 3 keeps this
        /// initial value, so empty reads back as empty and not as null.
        /// </summary>
        private string _FirstAttackOID = string.Empty;
        /// <summary>
        /// The list is readonly and created here, so RivalList is never null. The serializer adds
        /// decoded entries to this instance instead of replacing it, and writes each element as its
        /// own length-delimited tag-4 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<pb.RivalPlayerInfo> _RivalList = new global::System.Collections.Generic.List<pb.RivalPlayerInfo>();
        /// <summary>
        /// A null start block is left off the wire because of DefaultValue null. A message without
        /// tag 5 or 6 decodes with the matching block still null, so a reader gets null rather than
        /// an empty block.
        /// </summary>
        private pb.BlockData _RedCampStartBlock = null;
        private pb.BlockData _BlueCampStartBlock = null;
        /// <summary>
        /// A SelfFaction of 0 equals the default and is not sent. A receiver cannot tell an
        /// explicit 0 from an absent field, because both read back as 0.
        /// </summary>
        private int _SelfFaction = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string OID
        {
            get { return _OID; }
            set { _OID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BattleMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public pb.PvpBattleMode BattleMode
        {
            get { return _BattleMode; }
            set { _BattleMode = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"FirstAttackOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string FirstAttackOID
        {
            get { return _FirstAttackOID; }
            set { _FirstAttackOID = value; }
        }
        /// <summary>
        /// The property has no setter, so protobuf-net fills the existing list. Serializer.Merge
        /// into an instance that already holds rivals appends the decoded ones after them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"RivalList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<pb.RivalPlayerInfo> RivalList
        {
            get { return _RivalList; }
        }
        [global::System.ComponentModel.DefaultValue((string)null)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"RedCampStartBlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public pb.BlockData RedCampStartBlock
        {
            get { return _RedCampStartBlock; }
            set { _RedCampStartBlock = value; }
        }
        [global::System.ComponentModel.DefaultValue((string)null)]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"BlueCampStartBlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public pb.BlockData BlueCampStartBlock
        {
            get { return _BlueCampStartBlock; }
            set { _BlueCampStartBlock = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"SelfFaction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SelfFaction
        {
            get { return _SelfFaction; }
            set { _SelfFaction = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::ProtoBuf.ProtoContract(Name=@"GS2NSNotifyPvpBattleStatus")]
    [global::System.Serializable]
    public partial class GS2NSNotifyPvpBattleStatus : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// NpcOID at tag 1 and Camp at tag 2 match the first two fields of
        /// GS2NSNotifyPvpScoresData. Only the third tag differs in meaning between the two
        /// messages.
        /// </summary>
        private string _NpcOID;
        private pb.PvpCamp _Camp;
        private pb.PvpBattleStatus _PvpStatus;
        /// <summary>
        /// CurTick is optional. A value of 0 is left off the wire and reads back as 0 when absent.
        /// A tick of 100000 takes one tag byte plus three varint bytes, because it lies between
        /// 2^14 and 2^21.
        /// </summary>
        private long _CurTick = default(long);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"NpcOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string NpcOID
        {
            get { return _NpcOID; }
            set { _NpcOID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public pb.PvpCamp Camp
        {
            get { return _Camp; }
            set { _Camp = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PvpStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public pb.PvpBattleStatus PvpStatus
        {
            get { return _PvpStatus; }
            set { _PvpStatus = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"CurTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long CurTick
        {
            get { return _CurTick; }
            set { _CurTick = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"NS2GSPvpAttack")]
    [global::System.Serializable]
    public partial class NS2GSPvpAttack : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags 1 to 5 match GS2NSNotifyRivalPvpAttack field for field in name, type and format.
        /// Bytes of that message decode here with the five shared fields filled, IsGameOver false
        /// and SelfScoresData null.
        /// </summary>
        private string _PlayerOID;
        private string _NpcOID;
        private int _Faction;
        private int _ShapeType;
        /// <summary>
        /// The list is readonly, so BlockList is never null. Each BlockData is written as a
        /// separate length-delimited tag-5 entry in list order, and decoding keeps that order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<pb.BlockData> _BlockList = new global::System.Collections.Generic.List<pb.BlockData>();
        /// <summary>
        /// IsGameOver is written as a varint 0 or 1. Because it is required, a false value still
        /// costs two bytes, 30 00.
        /// </summary>
        private bool _IsGameOver;
        /// <summary>
        /// SelfScoresData is a nested message under tag 7, encoded length-delimited inside this
        /// message.
        /// </summary>
        private pb.BattleScoresData _SelfScoresData = null;
        private global::ProtoBuf.IExtension extensionObject;
    
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerOID
        {
            get { return _PlayerOID; }
            set { _PlayerOID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"NpcOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string NpcOID
        {
            get { return _NpcOID; }
            set { _NpcOID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Faction
        {
            get { return _Faction; }
            set { _Faction = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ShapeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShapeType
        {
            get { return _ShapeType; }
            set { _ShapeType = value; }
        }
        [global::ProtoBuf.ProtoMember(5, Name=@"BlockList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<pb.BlockData> BlockList
        {
            get { return _BlockList; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"IsGameOver", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsGameOver
        {
            get { return _IsGameOver; }
            set { _IsGameOver = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"SelfScoresData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public pb.BattleScoresData SelfScoresData
        {
            get { return _SelfScoresData; }
            set { _SelfScoresData = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::ProtoBuf.ProtoContract(Name=@"GS2NSNotifyRivalPvpAttack")]
    [global::System.Serializable]
    public partial class GS2NSNotifyRivalPvpAttack : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds the first five fields of NS2GSPvpAttack without IsGameOver and SelfScoresData.
        /// Decoding NS2GSPvpAttack bytes here puts tags 6 and 7 into the extension object, and a
        /// re-encode writes them back out.
        /// </summary>
        private string _PlayerOID;
        private string _NpcOID;
        private int _Faction;
        private int _ShapeType;
        /// <summary>
        /// The list is readonly and never null, with one tag-5 entry per block. Decoding into a
        /// reused instance through Merge appends the new blocks to the old ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<pb.BlockData> _BlockList = new global::System.Collections.Generic.List<pb.BlockData>();
        private global::ProtoBuf.IExtension extensionObject;
    
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerOID
        {
            get { return _PlayerOID; }
            set { _PlayerOID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"NpcOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string NpcOID
        {
            get { return _NpcOID; }
            set { _NpcOID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Faction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Faction
        {
            get { return _Faction; }
            set { _Faction = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ShapeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShapeType
        {
            get { return _ShapeType; }
            set { _ShapeType = value; }
        }
        [global::ProtoBuf.ProtoMember(5, Name=@"BlockList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<pb.BlockData> BlockList
        {
            get { return _BlockList; }
        }

        /// <summary>
        /// Same extension hook as the other messages. Unknown tags such as 6 and 7 are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name=@"GS2NSNotifyPvpScoresData")]
    [global::System.Serializable]
    public partial class GS2NSNotifyPvpScoresData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All three members are required. ScoresData is a nested message under tag 3, while NpcOID
        /// and Camp share tags 1 and 2 with GS2NSNotifyPvpBattleStatus.
        /// </summary>
        private string _NpcOID;
        private pb.PvpCamp _Camp;
        private pb.BattleScoresData _ScoresData;
        private global::ProtoBuf.IExtension extensionObject;
    
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"NpcOID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string NpcOID
        {
            get { return _NpcOID; }
            set { _NpcOID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public pb.PvpCamp Camp
        {
            get { return _Camp; }
            set { _Camp = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ScoresData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public pb.BattleScoresData ScoresData
        {
            get { return _ScoresData; }
            set { _ScoresData = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}

#pragma warning restore 1591, 0612
#endregion
