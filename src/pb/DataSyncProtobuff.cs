/*
 * Declares protobuf-net message contracts. Each class maps its properties to numbered wire fields
 * through ProtoMember attributes, so ProtoBuf.Serializer can turn an instance into bytes and back.
 * The classes share no state and do not call one another; each holds only its own backing fields
 * plus an extension store. Required fields are written on every serialization. Optional ones carry
 * a DefaultValue and are left off the wire while they equal it. Two classes declare no fields, so
 * their encoded body holds nothing beyond any stored extension data.
 */
using System;
using ProtoBuf;
using pb;


namespace pb
{
    /// <summary>
    /// The tag number 1, not the property name, is what the binary encoding uses. Renaming the
    /// property leaves the bytes unchanged, but changing the tag sends data encoded under the old
    /// number into the extension store instead of CurTick.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"GS2CTimeSync")]
    public class GS2CTimeSync : IExtensible
    {
        /// <summary>
        /// TwosComplement writes the long as a plain varint. A tick of 300 encodes as the two bytes
        /// 0xAC 0x02, while any negative value takes the full ten bytes because its high sign bits
        /// are all set.
        /// </summary>
        private long _CurTick;
        [ProtoMember(1, IsRequired = true, Name = @"CurTick", DataFormat = DataFormat.TwosComplement)]
        public long CurTick
        {
            get { return _CurTick; }
            set { _CurTick = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject creates the backing store lazily, only when
        /// createIfMissing is true. Fields read from the wire with tags this class does not declare
        /// are kept there and written back out on re-serialization rather than dropped.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"GS2CReqInitDataRet")]
    public class GS2CReqInitDataRet : IExtensible
    {
        private bool _Over;
        /// <summary>
        /// Because the flag is required, it is written even when false: tag byte 0x08 followed by
        /// 0x00, or 0x01 for true.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Over", DataFormat = DataFormat.Default)]
        public bool Over
        {
            get { return _Over; }
            set { _Over = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"GS2CCreateUserRet")]
    public class GS2CCreateUserRet : IExtensible
    {
        private int _Result;
        /// <summary>
        /// As with the other int fields in these contracts, a negative Result such as -1 costs ten
        /// bytes on the wire, while 0 to 127 costs one.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Result", DataFormat = DataFormat.TwosComplement)]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so an instance serializes to an empty body unless extension data was
    /// captured on an earlier read.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"C2GSRequestName")]
    public class C2GSRequestName : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"GS2CRequestNameRet")]
    public class GS2CRequestNameRet : IExtensible
    {
        private string _Name;
        /// <summary>
        /// Written as a length-prefixed UTF-8 string; an empty name still takes its tag byte plus a
        /// zero length byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"C2GSReconnect")]
    public class C2GSReconnect : IExtensible
    {
        private string _OID;
        /// <summary>
        /// OID sits at tag 1 and Key at tag 2. The receiver reads them back by number, so swapping
        /// the tags would swap the two values on the other side.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"OID", DataFormat = DataFormat.Default)]
        public string OID
        {
            get { return _OID; }
            set { _OID = value; }
        }
        private string _Key;
        [ProtoMember(2, IsRequired = true, Name = @"Key", DataFormat = DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"GS2CReconnectRet")]
    public class GS2CReconnectRet : IExtensible
    {
        private int _Err;
        [ProtoMember(1, IsRequired = true, Name = @"Err", DataFormat = DataFormat.TwosComplement)]
        public int Err
        {
            get { return _Err; }
            set { _Err = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Tags 1 to 6 are required and always written. Tags 7 to 12 are optional with zero defaults,
    /// so a record whose sign-in, faction, PvP and creation values are all zero encodes only the
    /// first six fields.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"GS2CReqUserInfoRet")]
    public class GS2CReqUserInfoRet : IExtensible
    {
        private string _OID;
        [ProtoMember(1, IsRequired = true, Name = @"OID", DataFormat = DataFormat.Default)]
        public string OID
        {
            get { return _OID; }
            set { _OID = value; }
        }
        private string _HeadIcon;
        [ProtoMember(2, IsRequired = true, Name = @"HeadIcon", DataFormat = DataFormat.Default)]
        public string HeadIcon
        {
            get { return _HeadIcon; }
            set { _HeadIcon = value; }
        }
        private string _Name;
        [ProtoMember(3, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private int _Money;
        [ProtoMember(4, IsRequired = true, Name = @"Money", DataFormat = DataFormat.TwosComplement)]
        public int Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        private int _Exp;
        [ProtoMember(5, IsRequired = true, Name = @"Exp", DataFormat = DataFormat.TwosComplement)]
        public int Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }
        private int _Lev;
        [ProtoMember(6, IsRequired = true, Name = @"Lev", DataFormat = DataFormat.TwosComplement)]
        public int Lev
        {
            get { return _Lev; }
            set { _Lev = value; }
        }
        /// <summary>
        /// The initializer must agree with the DefaultValue attribute. The field is skipped while
        /// it equals the declared default, and a reader that never sees it keeps whatever the
        /// initializer set, so a mismatch would change the value across a round trip.
        /// </summary>
        private int _CurSigninDays = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name = @"CurSigninDays", DataFormat = DataFormat.TwosComplement)]
        public int CurSigninDays
        {
            get { return _CurSigninDays; }
            set { _CurSigninDays = value; }
        }
        private long _LastSigninDate = default(long);
        /// <summary>
        /// Held as a 64-bit value. A stored 0 is omitted, so it is indistinguishable on the wire
        /// from a date that was never set.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(8, IsRequired = false, Name = @"LastSigninDate", DataFormat = DataFormat.TwosComplement)]
        public long LastSigninDate
        {
            get { return _LastSigninDate; }
            set { _LastSigninDate = value; }
        }
        private int _Faction = default(int);
        /// <summary>
        /// Like the other optional counters here, Faction reads back as 0 whenever the sender left
        /// it at 0, since nothing is written for tag 9 in that case.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name = @"Faction", DataFormat = DataFormat.TwosComplement)]
        public int Faction
        {
            get { return _Faction; }
            set { _Faction = value; }
        }
        private int _PvpBattleCount = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name = @"PvpBattleCount", DataFormat = DataFormat.TwosComplement)]
        public int PvpBattleCount
        {
            get { return _PvpBattleCount; }
            set { _PvpBattleCount = value; }
        }
        private int _PvpWinCount = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name = @"PvpWinCount", DataFormat = DataFormat.TwosComplement)]
        public int PvpWinCount
        {
            get { return _PvpWinCount; }
            set { _PvpWinCount = value; }
        }
        private long _CreateTick = default(long);
        /// <summary>
        /// Optional 64-bit value at tag 12; a zero tick is not sent, and a reader sees 0 for it.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(12, IsRequired = false, Name = @"CreateTick", DataFormat = DataFormat.TwosComplement)]
        public long CreateTick
        {
            get { return _CreateTick; }
            set { _CreateTick = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"GS2CKickOff")]
    public class GS2CKickOff : IExtensible
    {
        /// <summary>
        /// Starts as string.Empty to match the "" default, so an empty reason is left off the wire
        /// and reads back as empty rather than null.
        /// </summary>
        private string _Reason = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"Reason", DataFormat = DataFormat.Default)]
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }
        private int _ReconnectInterval = default(int);
        /// <summary>
        /// An interval of 0 is omitted, and the receiving side then gets 0 from the initializer.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"ReconnectInterval", DataFormat = DataFormat.TwosComplement)]
        public int ReconnectInterval
        {
            get { return _ReconnectInterval; }
            set { _ReconnectInterval = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All three fields are required, so every instance writes Times, EndTime and Text even when
    /// they hold 0 or an empty string.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"GS2CTipsPlayRollText")]
    public class GS2CTipsPlayRollText : IExtensible
    {
        private int _Times;
        [ProtoMember(1, IsRequired = true, Name = @"Times", DataFormat = DataFormat.TwosComplement)]
        public int Times
        {
            get { return _Times; }
            set { _Times = value; }
        }
        private long _EndTime;
        [ProtoMember(2, IsRequired = true, Name = @"EndTime", DataFormat = DataFormat.TwosComplement)]
        public long EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        private string _Text;
        [ProtoMember(3, IsRequired = true, Name = @"Text", DataFormat = DataFormat.Default)]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"GS2CSystemNotice")]
    public class GS2CSystemNotice : IExtensible
    {
        private string _Content;
        /// <summary>
        /// The single required string at tag 1 is the whole payload; an empty Content still
        /// produces a tag byte and a zero length.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Content", DataFormat = DataFormat.Default)]
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same single required long at tag 1 as GS2CTimeSync, so both encode to identical
    /// bytes for equal ticks; the bytes alone do not tell which class produced them.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"GS2CHeartTickRet")]
    public class GS2CHeartTickRet : IExtensible
    {
        private long _CurTick;
        [ProtoMember(1, IsRequired = true, Name = @"CurTick", DataFormat = DataFormat.TwosComplement)]
        public long CurTick
        {
            get { return _CurTick; }
            set { _CurTick = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Like C2GSRequestName, this class declares no fields, so its serialized body is empty.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"C2GSHeartTick")]
    public class C2GSHeartTick : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable]
    [ProtoContract(Name = @"C2GSUpdatePlayerIcon")]
    public class C2GSUpdatePlayerIcon : IExtensible
    {
        private string _IconOID;
        /// <summary>
        /// Required string at tag 1, written even when empty.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"IconOID", DataFormat = DataFormat.Default)]
        public string IconOID
        {
            get { return _IconOID; }
            set { _IconOID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
